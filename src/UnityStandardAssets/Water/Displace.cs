/*
 * Ties the global shader keywords WATER_VERTEX_DISPLACEMENT_ON and OFF to whether this component
 * is enabled, in edit mode too.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof (WaterBase))]
    public class Displace : MonoBehaviour
    {

        public void Awake()
        {
            // Awake applies the keywords that match the serialized enabled state straight away.
            if (enabled)
                OnEnable();
            else
                OnDisable();
        }

        public void OnEnable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
    }
}
