using UnityEngine;

namespace Drarinia
{
    // Описание перечисления компонентов
    // Если в компоновке происходят какие-либо функциональные изменения
    // или добавление компонентов, то эти имена компонентов нпо необходимости
    // добавляются в данный класс для отображения (и добавления) функционала компонента
    public class ConfiguratorComponentNames
    {
        /// <summary>
        /// The values are stored by index in serialized lists and fields, so new names should be
        /// added at the end. Reordering them breaks existing assignments.
        /// </summary>
        public enum Names
        {
            GENERIC_ENVIRONMENT,
            _1_balonety,
            _2_kresla,
            _3_condition_system,
            _4_dver_trap,
            _5_hydromech_system,
            _6_lebedka,
            _7_medical_module,
            _8_Sdvizhnye_dveri,
            _9_polozkovoe_shassi,
            _10_projector,
            _11_engines,
            _12_loudspeakers,
            _13_sur,
            _14_data_translating_system,
            _15_UKV_radiostation,
            _16_system_observation,
            _17_wheels_shassi,
            _18_electric_distance_system,
            _19_equipment_sputnik_navigation,
            _20_pos_ru
        }
    }
}
