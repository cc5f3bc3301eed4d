using UnityEngine;
using UnityEngine.UI;
using JalveDex;


public class TestEquipData : MonoBehaviour
{

    public Dropdown dropdown;

    int nLastEquipID = 0;
    int nLastSelectPartner = 0;

    // Start is called before the first frame update
    void Start()
    {
        // The listener is attached before the object is hidden so it is in place when the dropdown
        // is shown again.
        this.dropdown.onValueChanged.AddListener(PartnerSelect);

        // Starts hidden.
        this.gameObject.SetActive(false);
    }

    void PartnerSelect(int index)
    {

    }
}
