/*
 * Each test builds one script on fresh objects and sets its public fields as the Inspector would.
 * It then runs Engine.Frame or calls a handler directly, and compares what the script left behind.
 * FramesShow runs one frame per expected value, and AssertFollows places the player near, then
 * far, for the camera scripts. The constructor's LoadScene empties the object list and coroutines
 * before each test. Screen size, Camera.main and GlobalVar.gPrevLevel are not reset, so they carry
 * over.
 */
using System;
using System.Linq;
using DoodleStudio95;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class: the tests share the engine stand-in's static state, so they run one at a time.
public class ScriptTests
{
    public ScriptTests()
    {
        // xUnit makes a new instance for each test, so this runs before every one.
        SceneManager.LoadScene("Test");
    }

    private static T Add<T>() where T : Component, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    // A frame of deltaTime before each expected value.
    private static void FramesShow<T>(float deltaTime, Func<T> read, params T[] expected)
    {
        // The first value is read after one frame, which has already run Awake, Start and one
        // Update.
        foreach (T value in expected)
        {
            Engine.Frame(deltaTime);
            Assert.Equal(value, read());
        }
    }

    // From (0, 0, -10), a frame with the player at near leaves the camera; one at far moves it.
    private static void AssertFollows(Component camera, Transform player, float deltaTime, Vector3 near, Vector3 far, Vector3 moved)
    {
        Vector3 start = camera.transform.position = new Vector3(0, 0, -10);
        foreach ((Vector3 at, Vector3 expected) in new[] { (near, start), (far, moved) })
        {
            player.position = at;
            Engine.Frame(deltaTime);
            // Vector3 equality compares the float fields exactly, so each expected position must
            // come out without rounding.
            Assert.Equal(expected, camera.transform.position);
        }
    }

    [Fact]
    public void AddTextEveryXAppendsOneEntryPerIntervalThenStops()
    {
        AddTextEveryX typer = Add<AddTextEveryX>();
        typer.myText = new[] { "a", "b" };
        typer.myUIText = Add<Text>();
        // At 0.5 s a frame: nothing after the first frame, "a" from the second, "ab" from the
        // fourth, then no change once both entries are used.
        FramesShow(0.5f, () => typer.myUIText.text, null, "a", "a", "ab", "ab", "ab");
    }

    [Fact]
    public void AnimateTextureArrayCyclesEveryMySpeedSeconds()
    {
        AnimateTextureArray animation = Add<AnimateTextureArray>();
        Texture2D[] textures = { new Texture2D(), new Texture2D(), new Texture2D() };
        animation.myMaterial = new Material();
        animation.myTextures = textures;
        animation.mySpeed = 0.5f;
        // At 0.25 s a frame with mySpeed 0.5, the texture is expected to change every second frame
        // after none on the first, wrapping from index 2 back to 0.
        FramesShow(0.25f, () => animation.myMaterial.mainTexture, null, textures[1], textures[1], textures[2], textures[2], textures[0]);
    }

    [Fact]
    public void AnimateTextureScrollOffsetGrowsThenWraps()
    {
        AnimateTexture_Scroll scroll = Add<AnimateTexture_Scroll>();
        scroll.myMaterial = new Material();
        scroll.myYAnim = 2;
        scroll.mySpeed = 0.25f;
        // Two frames of 2 s: (0.5, 1) after the first, then both back to 0 after the second.
        FramesShow(2f, () => scroll.myMaterial.GetTextureOffset("_MainTex"), new Vector2(0.5f, 1), new Vector2(0, 0));
    }

    [Fact]
    public void AnimationPlayOncePlaysToTheLastFrameAndPauses()
    {
        DoodleAnimator doodle = Add<DoodleAnimator>();
        doodle.frameCount = 3;
        doodle.gameObject.AddComponent<Animation_PlayOnce>().animator = doodle;
        // With frameCount 3 the last frame is 2; it is reached on the third frame, and the fourth
        // read repeats it.
        FramesShow(0.1f, () => doodle.currentFrame, 0, 1, 2, 2);
    }

    [Fact]
    public void AutoScrollRectScrollsBySelectedItemsOverflow()
    {
        AutoScrollRect autoScroll = Add<AutoScrollRect>();
        autoScroll.scrollRect = autoScroll.gameObject.AddComponent<ScrollRect>();
        RectTransform NewRect(Transform parent, float y, float height)
        {
            RectTransform rect = new GameObject("Rect").AddComponent<RectTransform>();
            (rect.parent, rect.position, rect.sizeDelta) = (parent, new Vector3(0, y, 0), new Vector2(100, height));
            return rect;
        }
        float ScrollWith(GameObject selected)
        {
            EventSystem.current.SetSelectedGameObject(selected);
            Engine.Frame(0.1f);
            return autoScroll.scrollRect.verticalNormalizedPosition;
        }
        autoScroll.viewportRectTransform = NewRect(autoScroll.transform, 0, 200);
        // The viewport spans -100 to 100 and the content -700 to -100, so the content outgrows the
        // viewport by 400.
        autoScroll.contentRectTransform = NewRect(autoScroll.viewportRectTransform, -400, 600);
        // Nothing, a selection outside the content, an item inside the viewport; 30 below, 40 above.
        Assert.Equal(1f, ScrollWith(null));
        Assert.Equal(1f, ScrollWith(autoScroll.viewportRectTransform.gameObject));
        Assert.Equal(1f, ScrollWith(NewRect(autoScroll.contentRectTransform, -30, 50).gameObject));
        // The item spans -130 to -80, 30 below: 1 - 30 / 400 = 0.925.
        Assert.Equal(0.925, ScrollWith(NewRect(autoScroll.contentRectTransform, -105, 50).gameObject), 5);
        // This item spans 90 to 140, 40 above: 0.925 + 40 / 400 = 1.025, so the value builds on
        // what the previous step left.
        Assert.Equal(1.025, ScrollWith(NewRect(autoScroll.contentRectTransform, 115, 50).gameObject), 5);
    }

    [Fact]
    public void BGImageRescaleSizesTheImageToTheScreen()
    {
        (Screen.width, Screen.height) = (320, 240);
        BGImageRescale background = Add<BGImageRescale>();
        GameObject image = new GameObject("Image");
        image.AddComponent<RectTransform>().parent = background.transform;
        Image sized = image.AddComponent<Image>();
        Engine.Frame(0.1f);
        Assert.Equal(new Vector2(320, 240), sized.rectTransform.sizeDelta);
    }

    [Fact]
    public void ChangeCharacterActivatesOnlyTheChosenOne()
    {
        ButtonCharacterChange button = Add<ButtonCharacterChange>();
        button.myCharactersAll = new[] { new GameObject("A"), new GameObject("B"), new GameObject("C") };
        button.mySelectScreen = new GameObject("SelectScreen");
        button.ChangeCharacter(button.myCharactersAll[1]);
        Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(button.myCharactersAll, c => c.activeSelf).Append(button.mySelectScreen.activeSelf));
    }

    [Fact]
    public void ChangeSceneLoadsTheSceneAndKeepsThePreviousName()
    {
        ButtonHandler_ChangeScene button = Add<ButtonHandler_ChangeScene>();
        button.myNewScene = "Level1";
        button.ChangeScene();
        // Test is the scene the constructor loaded, so gPrevLevel must hold the scene that
        // ChangeScene left.
        Assert.Equal(("Level1", "Test"), (SceneManager.GetActiveScene().name, GlobalVar.gPrevLevel));
    }

    [Fact]
    public void DiallerSetTextShowsThePhoneAndPlays()
    {
        ButtonHandler_Dialler dialler = Add<ButtonHandler_Dialler>();
        (dialler.myNewText1, dialler.myNewText2) = ("one", "two");
        (dialler.myText1, dialler.myText2) = (Add<Text>(), Add<Text>());
        (dialler.myText2Bubble, dialler.myPhoneAnim) = (new GameObject("Bubble"), new GameObject("Phone"));
        dialler.myText2Bubble.SetActive(false);
        dialler.myPhoneAnim.SetActive(false);
        dialler.myPhoneSFX = dialler.gameObject.AddComponent<AudioSource>();
        dialler.SetText();
        Assert.True(dialler.myPhoneAnim.activeSelf && dialler.myText2Bubble.activeSelf && dialler.myPhoneSFX.isPlaying);
        Assert.Equal(("one", "two"), (dialler.myText1.text, dialler.myText2.text));
    }

    [Fact]
    public void ChangeMusicPlaysTheNewClip()
    {
        ButtonHandler_Music music = Add<ButtonHandler_Music>();
        music.myAudioSource = music.gameObject.AddComponent<AudioSource>();
        AudioClip song = new AudioClip();
        music.ChangeMusic(song);
        Assert.True(music.myAudioSource.clip == song && music.myAudioSource.isPlaying);
    }

    [Fact]
    public void ButtonRecolorIsWhiteOnEnableThenGray()
    {
        Button button = Add<Button>();
        button.gameObject.AddComponent<ButtonRecolor>();
        // This frame wakes ButtonRecolor: the stub sends OnEnable on reactivation only to
        // behaviours already awake, so without it the toggle would send nothing.
        Engine.Frame(0.1f);
        button.gameObject.SetActive(false);
        button.gameObject.SetActive(true);
        Assert.Equal((Color.white, Color.white), (button.colors.normalColor, button.colors.highlightedColor));
        Engine.Frame(0.1f);
        Assert.Equal((Color.gray, Color.gray), (button.colors.normalColor, button.colors.highlightedColor));
    }

    [Fact]
    public void CameraFollowPlayerMovesOnlyPastMyDistance()
    {
        CameraFollowPlayer follow = Add<CameraFollowPlayer>();
        (follow.myPlayerPosition, follow.myCamPosition) = (new GameObject("Player").transform, new GameObject("Height").transform);
        follow.myCamPosition.position = new Vector3(0, 5, 0);
        follow.myCameraSpeed = 0.5f;
        // At 0.25 s a frame and myCameraSpeed 0.5, the far frame lands halfway from (0, 0, -10) to
        // (20, 5, 0), the player's x and z at myCamPosition's height.
        AssertFollows(follow, follow.myPlayerPosition, 0.25f, new Vector3(0, 0, 0), new Vector3(20, 0, 0), new Vector3(10, 2.5f, -5));
    }

    [Fact]
    public void CameraPanFollowMovesFromMyMaxDistWithDepth()
    {
        CameraPanFollow pan = Add<CameraPanFollow>();
        Camera.main = pan.gameObject.AddComponent<Camera>();
        pan.myPlayer = new GameObject("Player");
        // (3, 0, -6) is halfway from (0, 0, -10) to the far player at (6, 0, -2).
        AssertFollows(pan, pan.myPlayer.transform, 0.15f, new Vector3(0, 0, -1), new Vector3(6, 0, -2), new Vector3(3, 0, -6));
    }

    [Fact]
    public void CameraPanFollow2DMovesFromMyMaxDistKeepingItsZ()
    {
        CameraPanFollow_2D pan = Add<CameraPanFollow_2D>();
        pan.myCamera = pan.gameObject.AddComponent<Camera>();
        pan.myPlayer = new GameObject("Player");
        // At 9 in x the camera is expected to stay; at 10 it moves halfway in x to 5 and keeps its
        // z of -10, not the player's 5.
        AssertFollows(pan, pan.myPlayer.transform, 1f, new Vector3(9, 0, 5), new Vector3(10, 0, 5), new Vector3(5, 0, -10));
    }

    [Fact]
    public void PlaySoundOnJumpPlaysOnWOrUpArrow()
    {
        PlaySoundOnJump jump = Add<PlaySoundOnJump>();
        foreach ((KeyCode? key, bool plays) in new[] { ((KeyCode?)null, false), (KeyCode.W, true), (KeyCode.UpArrow, true) })
        {
            // A new AudioSource each round, as the stub's isPlaying never turns back to false.
            jump.myAudioSource = Add<AudioSource>();
            if (key != null)
            {
                // Pressed keys are cleared at the end of each Engine.Frame, so each round sees
                // only its own key.
                Input.PressKey(key.Value);
            }
            Engine.Frame(0.1f);
            Assert.Equal(plays, jump.myAudioSource.isPlaying);
        }
    }
}
