using UnityEngine;

/// <summary>
/// Holds the upgrade levels and their prices that the shop's labels and progress bars read.
/// </summary>
public class UpgradesController : MonoBehaviour
{
    public static UpgradesController UP;

    public int HealthLevel;
    public int MagnetLevel;
    public int SBTimeLevel;
    public int SpeedUpLevel;

    // Each price array holds the price of levels 0 to 5.
    public int[] BreathUpMoney;
    public int[] MagnetTimeUpMoney;
    public int[] SpeedBoostTimeUpMoney;
    public int[] SpeedUpMoney;

    public int StandardOutfitMoney;

    void Awake()
    {
        // The first instance is kept, as in GameplayController.
        if (UP == null)
        {
            UP = this;
        }
    }
}
