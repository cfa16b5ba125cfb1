/*
 * Drives the game with scripted commands passed to Run (panel button clicks, keys, waits in
 * seconds, moves and collider hits) and checks the text from State(), the captured output and the
 * live objects of Game, Gui and SkinManager. Most tests start at the main menu with a match click
 * and then step through time, so several waits sit just either side of a timing threshold, such as
 * 2.4 and 2.6 seconds around the new ball. ScoreFifthGoal is shared setup for the end-of-match
 * tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The launch, the matches and what happens in play.
public class PlayTests : GameTest
{
    [Fact]
    public void LaunchShowsTheMainMenuAloneWithMusicBannerAndFittedView()
    {
        Assert.Contains("panels: MainMenu\nmusic: playing", State());
        Assert.Contains("[GoogleMobileAds] banner shown", Output);
        // A 10.24 by 7.68 background on a 16:9 screen: the camera shows its width, it fills the height.
        Assert.Equal(2.88f, Camera.main.orthographicSize, 3);
        Assert.Equal(0.75f, Game.background.transform.localScale.y, 3);
        Assert.Equal(0.5f, Game.ground.transform.localScale.x, 3);
    }

    [Fact]
    public void TwoPlayerMatchStartsWithBothButtonsAndABall()
    {
        // The output of the click is kept so the analytics line for the match start can be
        // checked.
        string output = Run("click MainMenu BtnTwoPlayer");

        Assert.Contains("state GamePlay mode TwoPlayer score 0-0", State());
        Assert.True(Gui.gamehud.btnLeft.activeSelf && Gui.gamehud.btnRight.activeSelf);
        Assert.False(Game.characterL1.isAI || Game.characterL2.isAI);
        Assert.Contains(SkinManager.Instance.strikersL, skin => skin.body == Game.characterL1.body.sprite);
        Assert.Contains(Game.background.sprite, Game.listBackground);
        // Comparing the ToString forms rounds both positions to two decimals, so tiny float drift
        // does not fail the test.
        Assert.Equal(Game.ballPosition.ToString(), Game.currentBall.transform.position.ToString());
        Assert.Equal("0", Gui.gamehud.txtRightScore.text);
        Assert.Contains("[Analytics] StartMatch gamemode=TwoPlayer", output);
    }

    [Fact]
    public void ChoosePlayerStepsThroughSkinsAndStopsAtTheEnds()
    {
        Run("click MainMenu BtnOnePlayer");
        Assert.Contains("panels: ChoosePlayer, skin 0: BtnPlay\n", State());

        // Six clicks from skin 0 would reach skin 6 if nothing stopped them, so reading skin 5
        // shows that the last click is held at the end.
        Run(Enumerable.Repeat("click ChoosePlayer BtnNext", 6).ToArray());
        Assert.Contains("skin 5: BtnWatchVideo BtnLocked\n", State());

        // Six clicks back from skin 5 would pass below zero, so seeing skin 0 checks the lower end
        // the same way.
        Run(Enumerable.Repeat("click ChoosePlayer BtnPrev", 6).ToArray());
        Assert.Contains("skin 0: BtnPlay\n", State());

        Run("click ChoosePlayer BtnBack");
        Assert.Contains("panels: MainMenu\n", State());
    }

    [Fact]
    public void OnePlayerMatchHasAnAILeftTeamAndTheChosenSkin()
    {
        // Skin 1 is chosen and its video button clicked before Play, so the right team should wear
        // index 1 of both the striker and goalkeeper lists.
        Run("click MainMenu BtnOnePlayer", "click ChoosePlayer BtnNext", "click ChoosePlayer BtnWatchVideoAds", "click ChoosePlayer BtnPlay");

        Assert.True(Game.characterL1.isAI && Game.characterL2.isAI);
        Assert.False(Gui.gamehud.btnLeft.activeSelf);
        Assert.True(Gui.gamehud.btnRight.activeSelf);
        Assert.Equal(SkinManager.Instance.strikersR[1].body, Game.characterR1.body.sprite);
        Assert.Equal(SkinManager.Instance.goalkeepersR[1].body, Game.characterR2.body.sprite);

        // Going from 1.9 to 2.1 seconds shows the AI's first jump falls in between, while the
        // human right team stays still.
        Run("wait 1.9");
        Assert.Equal(0, Game.characterL1.thisRigidbody.velocity.y);
        Run("wait 0.2");
        Assert.True(Game.characterL1.thisRigidbody.velocity.y > 0);
        Assert.Equal(0, Game.characterR1.thisRigidbody.velocity.y);
    }

    [Fact]
    public void JumpGoesTowardTheBallSwingsTheArmAndThrowsLater()
    {
        Run("click MainMenu BtnTwoPlayer");
        // CharacterL1's ground check leaves the ground, so it swings but stays down.
        GroundCheck feet = new GameObject("Feet").AddComponent<GroundCheck>();
        feet.character = Game.characterL1;
        Host.Hit(feet.gameObject, "OnCollisionExit2D", Game.ground.gameObject);
        Assert.Contains("[Audio] plays Jump", Run("click GameHud BtnLeftDown"));
        Assert.Equal(0, Game.characterL1.thisRigidbody.velocity.y);
        Assert.Contains("[Audio] plays Jump", Run("click GameHud BtnRightDown"));

        // CharacterR1 stands right of the ball, so it jumps left.
        Assert.Equal("(-2.43, 9.70)", Game.characterR1.thisRigidbody.velocity.ToString());
        // The arm swing runs on the hinge motor: +400 first, reversed to -400 after 0.55 s, and
        // switched off after 1.1 s.
        Assert.True(Game.characterR1.hingeJoint2D.useMotor);
        Assert.Equal(400, Game.characterR1.hingeJoint2D.motor.motorSpeed);
        Run("wait 0.55");
        Assert.Equal(-400, Game.characterR1.hingeJoint2D.motor.motorSpeed);
        Run("wait 0.55");
        Assert.False(Game.characterR1.hingeJoint2D.useMotor);
    }

    [Fact]
    public void KeysJumpTheirTeam()
    {
        // Q jumps only the left team, and UpArrow below jumps only the right; the short wait gives
        // the jump time to apply before the velocity is read.
        Run("click MainMenu BtnTwoPlayer", "key Q", "wait 0.02");
        Assert.True(Game.characterL1.thisRigidbody.velocity.y > 0);
        Assert.Equal(0, Game.characterR1.thisRigidbody.velocity.y);

        Run("key UpArrow", "wait 0.02");
        Assert.True(Game.characterR1.thisRigidbody.velocity.y > 0);
    }

    [Fact]
    public void NothingJumpsOutsidePlay()
    {
        Run("click MainMenu BtnTwoPlayer", "click GameHud BtnPause");
        // With the game paused, neither the buttons nor the key produce any Jump sound or upward
        // velocity.
        Assert.DoesNotContain("Jump", Run("click GameHud BtnRightDown", "click GameHud BtnLeftDown", "key Q", "wait 0.02"));
        Assert.Equal(0, Game.characterR1.thisRigidbody.velocity.y);
        Assert.Equal(0, Game.characterL1.thisRigidbody.velocity.y);
    }

    [Fact]
    public void AHandWithinReachCatchesAndAThrowGoesToTheOtherSide()
    {
        // At y -0.1 the ball is out of the hand's reach, and at -0.25 it is within it, so the
        // boundary lies between those two heights.
        Run("click MainMenu BtnTwoPlayer", "move Ball(Clone) 2 -0.1", "wait 0.02");
        Assert.DoesNotContain("held by", State());

        Run("move Ball(Clone) 2 -0.25", "wait 0.02");
        Assert.Contains("held by CharacterR1", State());
        Run("click GameHud BtnRightUp");
        Vector2 velocity = Game.currentBall.GetComponent<Rigidbody2D>().velocity;
        // A throw from the right side launches the ball at speed 9 toward the left.
        Assert.Equal(9, velocity.magnitude, 3);
        Assert.True(velocity.x < 0);

        // From far back, beyond x -2, the left goalkeeper throws at 12.
        Run("move Ball(Clone) -5 -1", "wait 0.02", "click GameHud BtnLeftUp");
        velocity = Game.currentBall.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(12, velocity.magnitude, 3);
        Assert.True(velocity.x > 0);
    }

    [Fact]
    public void AHighBallInTheLeftGoalScoresForTheRightAndANewBallFollows()
    {
        Run("click MainMenu BtnTwoPlayer");
        Ball first = Game.currentBall;
        // The ball is raised to y 1 before the trigger because a goal only counts for a high ball;
        // at 0.5 it does not count, as the next test shows.
        string output = Run("move Ball(Clone) 0 1", "hit GoalLeft OnTriggerEnter2D Ball(Clone)");

        Assert.Contains("[Audio] plays Goal", output);
        // The score reads left-right, so 0-1 is a goal for the right team, and play slows to a
        // time scale of 0.2.
        Assert.Contains("state Goal mode TwoPlayer score 0-1 timeScale 0.2", State());
        Assert.True(Gui.gamehud.goal.gameObject.activeSelf);
        // The new ball replaces the old one between 2.4 and 2.6 seconds after the goal.
        Run("wait 2.4");
        Assert.True(Game.currentBall == first);
        Run("wait 0.2");
        Assert.True(Game.currentBall != first);
        Assert.Contains("state GamePlay mode TwoPlayer score 0-1 timeScale 1", State());
    }

    [Fact]
    public void NoGoalFromALowBallOrOutsidePlay()
    {
        Run("click MainMenu BtnTwoPlayer", "move Ball(Clone) 0 0.5", "hit GoalRight OnTriggerEnter2D Ball(Clone)");
        Assert.Contains("score 0-0", State());

        Run("click GameHud BtnPause", "move Ball(Clone) 0 1", "hit GoalRight OnTriggerEnter2D Ball(Clone)");
        Assert.Contains("score 0-0", State());
    }

    [Fact]
    public void ABallOutOfBoundsGivesANewBall()
    {
        // Moving the ball to x -6.4 puts it past the bounds and starts the slowed OutOfBound
        // state.
        Run("click MainMenu BtnTwoPlayer", "move Ball(Clone) -6.4 0", "wait 0.02");

        Assert.Contains("state OutOfBound mode TwoPlayer score 0-0 timeScale 0.2", State());
        Assert.True(Gui.gamehud.outOfBound.gameObject.activeSelf);
        Run("wait 2.6");
        Assert.Contains("state GamePlay mode TwoPlayer score 0-0 timeScale 1", State());
        // The replacement ball appears at (0, 2, 0).
        Assert.Contains("ball: (0.00, 2.00, 0.00)", State());
    }

    /// <summary>
    /// Setting the scorer's field to 4 makes one hit the fifth goal; a left scorer hits GoalRight
    /// and a right scorer hits GoalLeft. The 2.6 s wait runs past the new ball, and the output is
    /// returned so callers can check what followed.
    /// </summary>
    string ScoreFifthGoal(Team scorer)
    {
        if (scorer == Team.Left)
            Game.scoreLeftTeam = 4;
        else
            Game.scoreRightTeam = 4;
        Run("move Ball(Clone) 0 1", "hit " + (scorer == Team.Left ? "GoalRight" : "GoalLeft") + " OnTriggerEnter2D Ball(Clone)");
        Assert.Contains("state Goal", State());
        return Run("wait 2.6");
    }

    [Fact]
    public void TheFifthGoalEndsTheMatchAfterTheNewBallAndAsksForAPromotion()
    {
        Run("click MainMenu BtnTwoPlayer");
        // The extra 0.4 s brings the GameOver state; the server message is the output expected
        // from asking for a promotion.
        string output = ScoreFifthGoal(Team.Right) + Run("wait 0.4");

        Assert.Contains("[Audio] plays GameOver", output);
        Assert.Contains("-------------Cannot connect to server", output);
        Assert.Contains("state GameOver mode TwoPlayer score 0-5", State());
        Assert.Contains("GameOver (winner Right)", State());

        // A rematch clears the score to 0-0 and leaves only the game HUD open.
        Run("click GameOver BtnRematch", "wait 0.3");
        Assert.Contains("state GamePlay mode TwoPlayer score 0-0 timeScale 1\npanels: GameHud\n", State());
    }

    [Fact]
    public void GameOverLeadsBackToTheMainMenu()
    {
        Run("click MainMenu BtnTwoPlayer");
        ScoreFifthGoal(Team.Left);
        Run("wait 0.4");
        Assert.Contains("GameOver (winner Left)", State());

        Run("click GameOver BtnMainMenu", "wait 0.3");

        Assert.Contains("panels: MainMenu\nmusic", State());
        // Leaving for the main menu also removes the current ball.
        Assert.Null(Game.currentBall);
    }

    [Fact]
    public void PauseShowsItsPanelAndResumesRestartsOrLeaves()
    {
        Run("click MainMenu BtnTwoPlayer");
        Assert.Contains("[Analytics] ClickButton button=BtnPause", Run("click GameHud BtnPause", "wait 0.3"));
        // Unlike the goal and out-of-bounds states, pause keeps the time scale at 1.
        Assert.Contains("state Pause mode TwoPlayer score 0-0 timeScale 1\npanels: GameHud, Pause\n", State());

        Run("click Pause BtnResume", "wait 0.3");
        Assert.Contains("state GamePlay mode TwoPlayer score 0-0 timeScale 1\npanels: GameHud\n", State());

        // The left score is set to 2 first so the rematch can be seen to reset it.
        Game.scoreLeftTeam = 2;
        Run("click GameHud BtnPause", "click Pause BtnRematch", "wait 0.3");
        Assert.Contains("state GamePlay mode TwoPlayer score 0-0 timeScale 1\npanels: GameHud\n", State());

        Run("click GameHud BtnPause", "click Pause BtnMainMenu", "wait 0.3");
        Assert.Contains("panels: MainMenu\nmusic", State());
    }
}
