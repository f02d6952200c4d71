/*
 * Holds references to current-score and best-score Text elements.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : Singleton<ScoreManager> {

    public Text currentScore;
    public Text bestScore;


    public void onStart()
    {

    }

    public void setScore(int score)
    {

    }
}
