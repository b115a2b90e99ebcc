/*
 * Logical state of a configurator button: normal, pressed, hover in or out.
 */
using UnityEngine;

namespace Drarinia
{
    public class ConfiguratorButtonLogicalState
    {
        public enum LogicalStates { NORMAL, PRESSED, HOVERED_IN, HOVERED_OUT };
        public LogicalStates state;
    }
}
