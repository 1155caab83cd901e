using msg;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// A property row: name and value of one equipment property, as a list row (EquipProbData) or
    /// as an equipment's basic property with its intensify bonus (Init).
    /// </summary>
    public class EquipProb : UIListItem
    {
        public Text labName;
        public Text labValue;
        // Intensify bonus, "+N"; empty when none is given.
        public Text labAdd;
        public Toggle tglSelected;
        public Image imgLine;
        public GameObject goEffect;

        [HideInInspector]
        public DPropValue propVal;

        public void Init(DPropValue prop, int equipPart, int lvNeed, string intensifyVal, int quality)
        {
            SetProp(prop);
            if (labName != null)
            {
                labName.color = QualityConst.GetColor(quality);
            }
            if (labAdd != null)
            {
                labAdd.text = string.IsNullOrEmpty(intensifyVal) ? string.Empty : "+" + intensifyVal;
            }
        }

        public override void UpdateData(object data)
        {
            EquipProbData probData = data as EquipProbData;
            SetProp(probData != null ? probData.prop : null);
            if (labAdd != null)
            {
                labAdd.text = string.Empty;
            }
            if (goEffect != null)
            {
                goEffect.SetActive(false);
            }
        }

        private void SetProp(DPropValue prop)
        {
            propVal = prop;
            if (labName != null)
            {
                labName.text = prop != null ? CommonUtils.GetPropName(prop.type.ToString()) : string.Empty;
            }
            if (labValue != null)
            {
                labValue.text = prop != null ? prop.value.ToString() : string.Empty;
            }
        }
    }
}
