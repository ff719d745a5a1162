/*
 * Each frame, in edit mode too, copies the forward direction of specularLight into _WorldLightDir
 * on the sibling WaterBase's shared material.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [RequireComponent(typeof (WaterBase))]
    [ExecuteInEditMode]
    public class SpecularLighting : MonoBehaviour
    {
        public void Start ()
        {
            m_WaterBase = (WaterBase) gameObject.GetComponent(typeof(WaterBase));
        }


        public void Update ()
        {
            // The reference is fetched again whenever it tests false, for example after the
            // component is destroyed.
            if (!m_WaterBase)
            {
                m_WaterBase = (WaterBase) gameObject.GetComponent(typeof(WaterBase));
            }

            if (specularLight && m_WaterBase.sharedMaterial)
            {
                m_WaterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward);
            }
        }

        public Transform specularLight;
        private WaterBase m_WaterBase;
    }
}
