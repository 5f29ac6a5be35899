using UnityEngine;
using UnityEngine.UI;

public class ShareReward : MonoBehaviour
{
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = gameObject.GetComponent<Text>();
        SetValue();
    }

    void SetValue()
    {
        // The label shows 100 per friend, so 0 friends gives "+0" and 3 friends gives "+300";
        // FacebookManager.self must already be set when Start runs.
        int Reward = 100 * FacebookManager.self._friendCount;
        text.text = "+" +Reward +"";
        
    }
}
