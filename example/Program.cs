// The host's part: one scene built in code, wired as the Inspector would, run for four seconds,
// each button clicked once, and one line a script of what it changed, read back from the objects.
using System;
using DoodleStudio95;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Each script gets its own object with its fields set before any frame, as the stub runs Awake and
// Start only on the first Engine.Frame. Loading the scene first empties the stub's object list, so
// the frame loop scans only what is built below. The loop moves the player and presses keys. The
// button handlers are then called directly, with the scene change last, since LoadScene forgets
// every object and coroutine. The locals keep the objects, so the summary can still read them.
SceneManager.LoadScene("Example");
(Screen.width, Screen.height) = (800, 600);

AddTextEveryX typer = Add<AddTextEveryX>();
typer.myText = new[] { "Hello", ", ", "world" };
typer.myUIText = Add<Text>();

AnimateTextureArray textures = Add<AnimateTextureArray>();
textures.myMaterial = new Material();
textures.myTextures = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
AnimateTexture_Scroll scroll = Add<AnimateTexture_Scroll>();
scroll.myMaterial = new Material();

DoodleAnimator doodle = Add<DoodleAnimator>();
doodle.frameCount = 6;
doodle.gameObject.AddComponent<Animation_PlayOnce>().animator = doodle;

// A viewport 200 high, a content 600 high in it, an item 30 below the viewport.
AutoScrollRect list = Add<AutoScrollRect>();
list.scrollRect = list.gameObject.AddComponent<ScrollRect>();
// Positions are world values in the stub and pivots are central, so the viewport spans -100 to 100
// and the content -700 to -100.
list.viewportRectTransform = NewRect(list.transform, 0, 200);
list.contentRectTransform = NewRect(list.viewportRectTransform, -400, 600);
// The item spans -130 to -80; the test expects such an item to give 1 - 30 / 400 = 0.925, 400
// being how far the content outgrows the viewport.
GameObject item = NewRect(list.contentRectTransform, -105, 50).gameObject;

BGImageRescale background = Add<BGImageRescale>();
GameObject image = new GameObject("Image");
// The RectTransform must come first: it replaces the object's Transform, and Image.rectTransform
// casts the transform, which fails on a plain one.
image.AddComponent<RectTransform>().parent = background.transform;
image.AddComponent<Image>();

GameObject player = new GameObject("Player");
CameraFollowPlayer follow = Add<CameraFollowPlayer>();
(follow.myPlayerPosition, follow.myCamPosition) = (player.transform, new GameObject("CamHeight").transform);
follow.myCamPosition.position = new Vector3(0, 5, 0);
CameraPanFollow pan = Add<CameraPanFollow>();
pan.myPlayer = player;
// The stub's Camera.main is a plain field, null until set, so it is assigned for CameraPanFollow
// as in its test.
Camera.main = pan.gameObject.AddComponent<Camera>();
CameraPanFollow_2D pan2D = Add<CameraPanFollow_2D>();
pan2D.myPlayer = player;
pan2D.myCamera = pan2D.gameObject.AddComponent<Camera>();
foreach (Component camera in new Component[] { follow, pan, pan2D })
{
    camera.transform.position = new Vector3(0, 5, -10);
}

PlaySoundOnJump jump = Add<PlaySoundOnJump>();
jump.myAudioSource = jump.gameObject.AddComponent<AudioSource>();
Button button = Add<Button>();
button.gameObject.AddComponent<ButtonRecolor>();

ButtonCharacterChange characters = Add<ButtonCharacterChange>();
characters.myCharactersAll = new[] { new GameObject("Knight"), new GameObject("Wizard") };
characters.mySelectScreen = new GameObject("SelectScreen");
ButtonHandler_Dialler dialler = Add<ButtonHandler_Dialler>();
(dialler.myNewText1, dialler.myNewText2) = ("Who is this?", "It's me.");
(dialler.myText1, dialler.myText2) = (Add<Text>(), Add<Text>());
(dialler.myText2Bubble, dialler.myPhoneAnim) = (new GameObject("Bubble2"), new GameObject("PhoneAnim"));
// Both start hidden, so true in the summary shows what SetText switched on.
dialler.myText2Bubble.SetActive(false);
dialler.myPhoneAnim.SetActive(false);
dialler.myPhoneSFX = dialler.gameObject.AddComponent<AudioSource>();
ButtonHandler_Music music = Add<ButtonHandler_Music>();
music.myAudioSource = music.gameObject.AddComponent<AudioSource>();
ButtonHandler_ChangeScene changeScene = Add<ButtonHandler_ChangeScene>();
changeScene.myNewScene = "Street";

// The player walks and jumps twice; the item is selected for one frame, as nothing scrolls it.
for (int frame = 0; frame < 200; frame++)
{
    // The player moves 0.2 in x and 0.1 in z each frame, so after 200 frames it is near (40, 0,
    // 20).
    player.transform.position = player.transform.position + new Vector3(0.2f, 0, 0.1f);
    EventSystem.current.SetSelectedGameObject(frame == 0 ? item : null);
    if (frame == 40 || frame == 80)
    {
        // Engine.Frame clears pressed keys at its end, so each press counts for its own frame
        // only.
        Input.PressKey(frame == 40 ? KeyCode.W : KeyCode.UpArrow);
    }
    Engine.Frame(0.02f);
}
characters.ChangeCharacter(characters.myCharactersAll[1]);
dialler.SetText();
music.ChangeMusic(new AudioClip { name = "Theme" });
// Comes last: LoadScene empties the object list and coroutines, and gPrevLevel is then expected to
// hold Example.
changeScene.ChangeScene();

Console.WriteLine($"""
    AddTextEveryX: "{typer.myUIText.text}"
    AnimateTextureArray: texture {Array.IndexOf(textures.myTextures, textures.myMaterial.mainTexture)} shown
    AnimateTexture_Scroll: offset {scroll.myMaterial.GetTextureOffset("_MainTex")}
    Animation_PlayOnce: doodle paused at frame {doodle.currentFrame} of 0-{doodle.frameCount - 1}
    AutoScrollRect: verticalNormalizedPosition {list.scrollRect.verticalNormalizedPosition}
    BGImageRescale: image size {image.GetComponent<Image>().rectTransform.sizeDelta}
    CameraFollowPlayer: player at {player.transform.position}, camera at {follow.transform.position}
    CameraPanFollow: at {pan.transform.position}
    CameraPanFollow_2D: at {pan2D.transform.position}
    PlaySoundOnJump: sound playing {jump.myAudioSource.isPlaying}
    ButtonRecolor: normal colour {button.colors.normalColor}
    ButtonCharacterChange: {Array.Find(characters.myCharactersAll, c => c.activeSelf).name} active, select screen shown {characters.mySelectScreen.activeSelf}
    ButtonHandler_Dialler: phone {dialler.myPhoneAnim.activeSelf}, bubble {dialler.myText2Bubble.activeSelf}, "{dialler.myText1.text}" "{dialler.myText2.text}", sound playing {dialler.myPhoneSFX.isPlaying}
    ButtonHandler_Music: {music.myAudioSource.clip.name} playing {music.myAudioSource.isPlaying}
    ButtonHandler_ChangeScene: scene {SceneManager.GetActiveScene().name}, gPrevLevel {GlobalVar.gPrevLevel}
    """);

T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

RectTransform NewRect(Transform parent, float y, float height)
{
    RectTransform rect = new GameObject("Rect").AddComponent<RectTransform>();
    (rect.parent, rect.position, rect.sizeDelta) = (parent, new Vector3(0, y, 0), new Vector2(100, height));
    return rect;
}
