/*
 * Quiz answer buttons. Each handler toggles the panel GameScr currently reports, updates GameScr,
 * then toggles the panel GameScr reports afterwards. This hides the old question and shows the
 * next one only if GameScr.panel changed in between; otherwise the same panel is toggled twice and
 * ends as it began.
 */
using UnityEngine;
using EarthRotationGame;
public class QuizButtonActions : MonoBehaviour
{
    public GameObject panel1,panel2,panel3,panel4,panel5,panel6,panel7,panel8,panel9,panel10,panel11;
    /// <summary>
    /// Toggles the numbered panel's active state; numbers outside 1..11 match no case and do
    /// nothing.
    /// </summary>
    private void setActiveInactive(int panel)
    {
        switch (panel)
        {
            case 1: panel1.SetActive(!panel1.activeSelf); break;
            case 2: panel2.SetActive(!panel2.activeSelf); break;
            case 3: panel3.SetActive(!panel3.activeSelf); break;
            case 4: panel4.SetActive(!panel4.activeSelf); break;
            case 5: panel5.SetActive(!panel5.activeSelf); break;
            case 6: panel6.SetActive(!panel6.activeSelf); break;
            case 7: panel7.SetActive(!panel7.activeSelf); break;
            case 8: panel8.SetActive(!panel8.activeSelf); break;
            case 9: panel9.SetActive(!panel9.activeSelf); break;
            case 10: panel10.SetActive(!panel10.activeSelf); break;
            case 11: panel11.SetActive(!panel11.activeSelf); break;
        }
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void rightAnswer()
    {
        setActiveInactive(GameScr.panel);
        GameScr.addGamePoint();
        // Toggled after addGamePoint so it acts on the panel number GameScr holds after scoring.
        setActiveInactive(GameScr.panel);
    }
    public void wrongAnswer()
    {
        setActiveInactive(GameScr.panel);
        GameScr.nextPanel();
        setActiveInactive(GameScr.panel);
    }
    public void restart()
    {
        GameScr.resetScore();
        // Panel 11 is toggled and then panel 1, which turns 11 off and 1 on only if 11 is showing
        // and 1 is hidden when restart is called.
        setActiveInactive(11);
        setActiveInactive(1);
    }
}
