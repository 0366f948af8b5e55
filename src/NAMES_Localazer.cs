/*
 * Localizes only the speaker names of the dialog held by the linked BLUE_JACKET_UP_2, overwriting
 * each entry in place.
 */
using UnityEngine;
using Assets.SimpleLocalization;

public class NAMES_Localazer : MonoBehaviour
{
    public BLUE_JACKET_UP_2 BLUE_JACKET_UP_;
    public string LocalizationNAMEKey;
    void Start()
    {
        LocalizeNAME();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LocalizeNAME()
    {
        // That component also localizes these names in its own Start, so each entry can go through
        // Localize twice, the second time with translated text as the key.
        for (int i = 0; i < BLUE_JACKET_UP_.dialog.name.Length; i++)
        {
            LocalizationNAMEKey = BLUE_JACKET_UP_.dialog.name[i];
            BLUE_JACKET_UP_.dialog.name[i] = LocalizationManager.Localize(LocalizationNAMEKey);
        }

    }
}
