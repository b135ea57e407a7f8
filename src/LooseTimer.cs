using UnityEngine;

public class LooseTimer : MonoBehaviour {
    public float LooseTime;// Время по истечении которого будет переход в состояние LOOSE если игрок не набрал MaxScore
    public float MaxScore;
    float timer;

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Reaching MaxScore wins at once, even before the time runs out.
        if (ScoresCollector.Instance.Scores >= MaxScore)
        {
            UserInterface.Instance.Mode = InterfaceMode.Win;
        }

        // When the time is up the score decides between win and loss; this is set every frame
        // after that.
        if(timer>LooseTime) {
            if (ScoresCollector.Instance.Scores >= MaxScore)
            {
                UserInterface.Instance.Mode = InterfaceMode.Win;
            }
            else
            {
                UserInterface.Instance.Mode = InterfaceMode.Loose;
            }
        }
        else
        {
            UserInterface.Instance.LeftUpText = GetText();
            timer += Time.deltaTime;
        }
	}

    string GetText()
    {
        // Whole seconds left, truncated: 12.7 remaining shows 12.
        return ((int)(LooseTime - timer)).ToString();
    }
}
