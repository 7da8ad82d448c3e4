/*
 * Tests the quiz buttons that step through eleven panels, keep the static GameScr.score and change
 * the Earth's spin speed. xUnit builds a fresh instance for each test, so the constructor wires
 * the panels anew each time, with only the first one shown.
 */
using System.Linq;
using EarthRotationGame;
using UnityEngine;
using Xunit;

public class QuizTests : SceneTest
{
    private readonly QuizButtonActions quiz = Add<QuizButtonActions>();
    private readonly GameObject[] panels = Enumerable.Range(1, 11).Select(i => new GameObject("panel" + i)).ToArray();

    public QuizTests()
    {
        for (int i = 0; i < 11; i++)
        {
            // The script's fields are named panel1 to panel11 and are filled by reflection.
            typeof(QuizButtonActions).GetField("panel" + (i + 1)).SetValue(quiz, panels[i]);
            panels[i].SetActive(i == 0);
        }
    }

    /// <summary>
    /// Returns the 1-based numbers of the panels that are active.
    /// </summary>
    private int[] Shown() { return Enumerable.Range(1, 11).Where(i => panels[i - 1].activeSelf).ToArray(); }

    [Fact]
    public void RightAnswerScoresMovesOnAndSpinsTheEarthFaster_WrongMovesOn_RestartGoesBack()
    {
        EarthRotationGameScene earth = Add<EarthRotationGameScene>();
        quiz.rightAnswer();
        Assert.Equal(1, GameScr.score);
        Assert.Equal(new[] { 2 }, Shown());
        RunAt(100);
        Near(new Vector3(149597870.7f / 150000, 0, 0), earth.transform.position, 0.01);
        // After one right answer the Earth spins as if time ran 36.5 times faster.
        Near(Spun(-360 * 100 * 36.5 / 86400), earth.transform.forward);
        quiz.wrongAnswer();
        Assert.Equal(1, GameScr.score);
        Assert.Equal(new[] { 3 }, Shown());
        // Eight more wrong answers advance from panel 3 to panel 11.
        for (int i = 0; i < 8; i++)
        {
            quiz.wrongAnswer();
        }
        Assert.Equal(new[] { 11 }, Shown());
        quiz.restart();
        Assert.Equal(0, GameScr.score);
        // Restart clears both the score and the speed and shows panel 1 again.
        Assert.Equal(0, EarthRotationGameScene.speed);
        Assert.Equal(new[] { 1 }, Shown());
    }

    [Fact]
    public void AnsweringTheLastPanelShowsNoOther()
    {
        for (int i = 0; i < 10; i++)
        {
            quiz.rightAnswer();
        }
        // The eleventh right answer, given on the last panel, still scores but leaves no panel
        // shown.
        quiz.rightAnswer();
        Assert.Equal(11, GameScr.score);
        Assert.Empty(Shown());
    }
}
