/*
 * Plays the game's jobs end to end through the same level builders and command parser that
 * example/Game.cs uses, so each test drives the real scripts with typed commands. Play registers
 * the levels and steps once so that the chosen level is built and its scripts have started. Throw
 * puts a copy of one generator block into the scene at a chosen spot, and At turns an object's
 * world position into the pixel pair that the "touch" and "drag" commands expect. Static values
 * such as PlayerPrefs, Physics.gravity, GameController.isPause and GameController.DeathCount are
 * not reset between tests unless a test sets them itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's jobs, played through the levels that example/ builds.
public class JobTests
{
    /// <summary>
    /// Looked up on every use because each level load builds a fresh GameController, so a held
    /// reference would point at an object no longer in the scene.
    /// </summary>
    static GameController game { get { return Game.Find<GameController>(); } }

    /// <summary>
    /// LoadLevel only records the index. This first step clears the scene, builds the level and
    /// runs Start and Update once, so the level's objects exist when Play returns.
    /// </summary>
    static void Play(int level)
    {
        Game.Levels();
        Application.LoadLevel(level);
        Engine.Step(Game.Frame);
    }

    // Throws one of the generator's own blocks where no generator throws.
    static GameObject Throw(int block, float x = 0)
    {
        // The clone is added to the scene at (x, -20), and its scripts start on the next step.
        // With 6 pixels per world unit and the screen centre at 400,300, x 0 lands at pixel
        // 400,180.
        GameObject thrown = (GameObject)Object.Instantiate(Game.Find<fruitGenerator>().fruit[block], new Vector3(x, -20, 0), Quaternion.identity);
        Engine.Step(Game.Frame);
        return thrown;
    }

    // Where o is on the screen, dx pixels to the right.
    static string At(GameObject o, int dx = 0)
    {
        // The position is truncated to whole pixels. For example, a block at world (0, -20) with
        // dx -20 gives "380 180".
        Vector3 at = Game.Find<Camera>().WorldToScreenPoint(o.transform.position);
        return (int)at.x + dx + " " + (int)at.y;
    }

    [Fact]
    public void TitleSplashFillsTheScreenAndTheStartBlockLoadsTheMenu()
    {
        Play(0);
        Assert.Equal(800, Game.Find<GUITexture>().pixelInset.width);
        Assert.Equal(600, Game.Find<GUITexture>().pixelInset.height);
        // Each "wait 0" runs exactly one frame, the closing step of Run, so this samples the
        // blinking label over 40 frames. The label must be shown on some frames and blank on
        // others.
        string[] shown = Enumerable.Range(0, 40).Select(i => { Game.Run("wait 0"); return Game.Find<GUIText>().text; }).ToArray();
        Assert.Contains("Slice to Begin", shown);
        Assert.Contains("", shown);
        // This drag runs along y 220 from x 350 to 450, which lies inside the StartButton's pixel
        // box of x 280..520 and y 204..276.
        Game.Run("drag 350 220 450 220");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuBlockLoadsPlayAndBackOrEscapeReturnToTheTitle()
    {
        Play(1);
        Assert.NotEqual(Quaternion.identity, Game.Find<rotateGameObject>().transform.rotation);
        // Mouse y 50 counts from the bottom, and GUI.Button flips it to y 550 from the top, so
        // this click lands near the lower right of the GUI layout.
        Game.Run("click 730 50");
        Assert.Equal("Tittle", Application.loadedLevelName);
        Play(1);
        Game.Run("key escape");
        Assert.Equal("Tittle", Application.loadedLevelName);
        Play(1);
        // This drag lies inside the centred 20-unit "Level easy" block, which spans pixels
        // 340..460 on both axes.
        Game.Run("drag 380 300 420 300");
        Assert.Equal("easy", Application.loadedLevelName);
        Assert.Equal("Score : 0", game.scoreCountText.text);
    }

    [Fact]
    public void GeneratorsThrowBlocksThatRiseAndFallAndNoneWhilePaused()
    {
        Play(2);
        Game.Run("wait 0.6");
        // This is the first clone in scene order, and it can be any of the seven block kinds.
        GameObject block = Engine.scene.First(o => o.name.EndsWith("(Clone)"));
        Assert.Contains(block.name, new[] { "Dirt", "Stone", "Brick", "Gold", "Diamond", "Lava", "TNT" }.Select(n => n + "(Clone)"));
        float start = block.transform.position.y;
        Game.Run("wait 0.5");
        float risen = block.transform.position.y;
        Assert.True(risen > start + 20);
        Game.Run("wait 1.5");
        Assert.True(block.transform.position.y < risen);
        // The pause flag is static and is set directly here. After six seconds, every clone
        // already thrown has gone and no new one has appeared.
        GameController.isPause = true;
        Game.Run("wait 6");
        Assert.DoesNotContain(Engine.scene, o => o.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void SidewaysDragSlicesADiamondForThirtyWithItsPartsAndASplash()
    {
        Play(2);
        GameObject diamond = Throw(4);
        Vector3 cut = diamond.transform.position;
        // A diamond block is 10 units, or 60 pixels, wide, so a drag from 20 pixels left of its
        // centre to 20 pixels right of it starts and ends inside the block.
        Game.Run("drag " + At(diamond, -20) + " " + At(diamond, 20));
        Assert.Equal("Score : 30", game.scoreCountText.text);
        Assert.True(diamond.GetComponent<divideAndExplosive>().isDown);
        Assert.Equal(2, Engine.scene.Count(o => o.name == "Diamond part(Clone)"));
        TextMesh points = Game.Find<TextMesh>();
        Assert.Equal("30", points.text);
        // Positive points are shown in green, meaning the green channel is 1.
        Assert.Equal(1, points.gameObject.renderer.material.color.g);
        splashTextureChange splash = Game.Find<splashTextureChange>();
        Assert.InRange(splash.transform.position.x - cut.x, -5, 5);
        Assert.InRange(splash.transform.position.y - cut.y, -5, 5);
        float alpha = splash.renderer.material.GetColor("_TintColor").a;
        Game.Run("wait 0.5");
        Assert.True(splash.renderer.material.GetColor("_TintColor").a < alpha);
    }

    [Fact]
    public void SlicedTntShakesTheCameraThenOpensTheScoreCardWithANewBest()
    {
        Play(2);
        // The best score is set to 0 so that the round's score of 1 counts as a new best.
        PlayerPrefs.SetInt("easy_BestSCore", 0);
        Game.Run("touch " + At(Throw(0)));
        Game.Run("touch " + At(Throw(6)));
        Assert.NotNull(Game.Find<shakeGameObjectPosition>());
        // Gravity is static and stays at this value for later tests in the same run.
        Assert.Equal(-8000, Physics.gravity.y);
        Game.Run("wait 0.3");
        Assert.True(Game.Find<particlesReducer>().transform.localScale.x < 30);
        Assert.False(game.finalScoreUi.activeSelf);
        Game.Run("wait 1");
        Assert.False(game.ingameScoreUi.activeSelf);
        scoreCard card = Game.Find<scoreCard>();
        Assert.Equal("1", card.currentSCoreText.text);
        Assert.Equal("1", card.highScoreText.text);
        Assert.True(card.newCard.activeSelf);
        Assert.True(game.retryMenuObject.activeSelf);
        Assert.InRange(card.transform.localScale.x, 0.06f, 1);
        Assert.Null(Game.Find<shakeGameObjectPosition>());
    }

    [Fact]
    public void EscapeEndsTheRoundAtOnce()
    {
        Play(2);
        Game.Run("key escape");
        Assert.True(game.finalScoreUi.activeSelf);
        Assert.True(game.retryMenuObject.activeSelf);
    }

    [Fact]
    public void RetryReloadsTheLevelWithNoScoreAndMainMenuLoadsTheTitle()
    {
        Play(2);
        Game.Run("touch " + At(Throw(2)));
        Game.Run("key escape");
        Game.Run("button retry");
        Assert.Equal("easy", Application.loadedLevelName);
        Assert.Equal(0, game.scoreCounter);
        Assert.False(game.finalScoreUi.activeSelf);
        Game.Run("key escape");
        Game.Run("button menu");
        Assert.Equal("Tittle", Application.loadedLevelName);
    }

    [Fact]
    public void EveryThirdRoundEndShowsAnAdvertisement()
    {
        // DeathCount is static and counts round ends across reloads, so it is zeroed to make the
        // third round end in this test the one that shows the advertisement.
        GameController.DeathCount = 0;
        Play(2);
        for (int round = 1; round <= 3; round++)
        {
            Game.Run("key escape");
            // Each retry reloads the level, which builds a new advertisment component with shown
            // at 0, so this count covers only the current round.
            Assert.Equal(round == 3 ? 1 : 0, Game.Find<advertisment>().shown);
            Game.Run("button retry");
        }
    }

    [Fact]
    public void TwoTouchesSliceTwoBlocksAndLavaTakesThirtyInRed()
    {
        Play(2);
        // World x -10 and 10 map to pixels 340 and 460, so the two touches land on different
        // blocks.
        GameObject dirt = Throw(0, -10), lava = Throw(5, 10);
        Game.Run("touch " + At(dirt) + " " + At(lava));
        // Slicing dirt scores 1 and slicing lava takes 30, which gives 1 - 30 = -29.
        Assert.Equal(-29, game.scoreCounter);
        Assert.Contains(Engine.scene, o => o.GetComponent<TextMesh>() != null && o.GetComponent<TextMesh>().text == "-30" && o.renderer.material.color.r == 1);
    }

    [Fact]
    public void ABlockNamedAsAButtonIsSlicedForNoPoints()
    {
        Play(2);
        GameObject block = Throw(4);
        // Only this clone is renamed. Its divideAndExplosive component still slices it.
        block.name = "Diamond Button";
        Game.Run("touch " + At(block));
        Assert.True(block.GetComponent<divideAndExplosive>().isDown);
        Assert.Equal(0, game.scoreCounter);
    }

    [Fact]
    public void ALowerScoreLeavesTheBestAlone()
    {
        Play(2);
        PlayerPrefs.SetInt("easy_BestSCore", 100);
        Game.Run("touch " + At(Throw(3)));
        Game.Run("key escape");
        scoreCard card = Game.Find<scoreCard>();
        // Gold scores 20, which is below the stored best of 100, so the stored best stays and the
        // new-best card stays hidden.
        Assert.Equal("20", card.currentSCoreText.text);
        Assert.Equal("100", card.highScoreText.text);
        Assert.False(card.newCard.activeSelf);
    }

    [Fact]
    public void TntSlicedAfterTheRoundEndedOnlyGoesAway()
    {
        GameController.DeathCount = 0;
        Play(2);
        // The round is ended first, so the TNT sliced afterwards must not start another round end.
        Game.Run("key escape");
        GameObject tnt = Throw(6);
        Game.Run("touch " + At(tnt));
        Assert.DoesNotContain(tnt, Engine.scene);
        Assert.Null(Game.Find<shakeGameObjectPosition>());
        Assert.Null(Game.Find<particlesReducer>());
        Game.Run("wait 1.5");
        Assert.Equal(1, GameController.DeathCount);
    }
}
