/// <summary>
/// AngelEnergyPlus Select Button
/// </summary>
using UnityEngine;

[System.Serializable]
public class AngelEnergyPlusConfi : MonoBehaviour
{
    public void OnNoMarkButton()
    {
        // Only this board is destroyed; no other state changes.
        Object.Destroy(this.gameObject);
    }
    public void Main()
    {
        return;
    }
}
