/*
 * Opens the GameOver scene once for each of its two buttons and checks that it plays looped "game
 * over music" and draws one label and both buttons. It then clicks that button and runs one frame,
 * after which the loaded scene must be Menu.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : SceneTest
{
    [Fact]
    public void G1_TheGameOverScreenLoopsItsMusicAndBothButtonsLoadTheLevelsMenuScene()
    {
        Open<LevelManager>("Level");
        foreach (string button in new[] { "Try Again", "Main Menu" })
        {
            GameOver screen = Open<GameOver>("GameOver");
            AudioSource audio = screen.GetComponent<AudioSource>();
            Assert.True(audio.isPlaying);
            Assert.True(audio.loop);
            Assert.Equal("game over music", audio.clip.name);
            Assert.Equal(new[] { "Game Over" }, Host.labels);
            Assert.Equal(new[] { "Try Again", "Main Menu" }, Host.buttons);
            Host.Click(button);
            Host.Frame(Step);
            Assert.Equal("Menu", Host.scene);
        }
    }
}
