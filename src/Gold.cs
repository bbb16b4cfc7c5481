/*
 * Shows a gold amount by setting the Localize postfix to a space plus the count, refreshed on
 * every set and on inspector validation.
 */
using UnityEngine;
using TinyLocalization;

[RequireComponent(typeof(Localize))]
public class Gold : MonoBehaviour
{
    [SerializeField]
    int goldCount;
    public int GoldCount
    {
        get { return goldCount; }
        set 
        { 
            goldCount = value;
            UpdatePostfix();
        }
    }
    void UpdatePostfix()
    {
        GetComponent<Localize>().Postfix = " " + goldCount.ToString();
    }
    [ExecuteInEditMode]
    void OnValidate()
    {
        UpdatePostfix();
    }
}
