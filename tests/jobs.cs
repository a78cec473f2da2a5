/*
 * Drives the scene that start.build makes by feeding commands to start.run, then checks what is
 * shown with xUnit facts. The helpers look objects up with GameObject.Find, which sees only
 * objects active up their whole parent chain, so a null lookup means hidden or removed. title and
 * story rebuild the scene and step it to a state that later facts start from. Engine.scene is one
 * static list, so every fact rebuilds it before checking.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each job run as typed commands through the scene that the start builds, then the rules they rest
/// on. The scene is one, as in the engine, so the tests stay in one class and run one after another.
/// </summary>
public class jobs {

/// <summary>
/// An unreadable line fails the test through Assert.True; a readable one still runs its frames even
/// when the scene ignores it.
/// </summary>
static void go (params string[] lines) { foreach (var l in lines) Assert.True(start.run(l)); }
static GameObject find (string name) => GameObject.Find(name);
static meinsc mein => find("mein").GetComponent<meinsc>();
static AudioSource bgm => find("mein").GetComponent<AudioSource>();
static float alpha (string name) => find(name).GetComponent<Image>().color.a;
static bool enabled (string name) => find(name).GetComponent<Button>().interactable;
/// <summary>
/// Gives the shown pages in order, so "page0" means the first page alone is shown. The copies under
/// the hidden assets object never count.
/// </summary>
static string pages () => string.Join(" ", new[] {"page0", "page1", "page2", "page3"}.Where(p => find(p) != null));
/// <summary>
/// The effect kept under assets is inactive in the hierarchy, so only effects that are shown count.
/// </summary>
static int effects () => Engine.scene.Count(g => g.name == "effect" && g.activeInHierarchy);

// The title with the cover gone, taking presses.
static void title () {
start.build();
// The click lands on frame 32, after the frame-31 click that the first fact shows being ignored.
// The 16 frames after it make the next press fall on the 17th frame after the click, which the
// first fact shows is the first to be taken.
go("wait 31", "click", "wait 16");
}

// The story's first page with the paging buttons shown.
static void story () {
title();
go("press start", "wait 41");
}

[Fact]
public void title_cover_goes_on_a_click_after_30_frames () {
start.build();
// A click on frame 31 is ignored; one five frames later is taken.
go("wait 30", "click", "wait 5");
Assert.NotNull(find("title_r"));
go("click");
Assert.Null(find("title_r"));
// The press on the 16th frame after the cover goes does nothing; the one on the 17th opens the
// story.
go("wait 15", "press start");
Assert.Null(find("story"));
go("press start");
Assert.NotNull(find("story"));
}

[Fact]
public void credits_fade_in_and_a_click_returns_to_the_title () {
title();
go("press credits");
Assert.Null(find("title"));
Assert.NotNull(find("credit_screen"));
Assert.Equal(1.0f, alpha("kuro"));
go("wait 20");
Assert.Equal(0.0f, alpha("kuro"), 3);
go("click");
Assert.NotNull(find("title"));
Assert.Null(find("credit_screen"));
}

[Fact]
public void start_shows_the_first_page_then_music_and_buttons () {
title();
go("press start");
Assert.Equal("page0", pages());
Assert.Null(find("title"));
Assert.Equal(1.0f, alpha("kuro"));
// The music starts on the 41st frame after the press, not the 40th, which is why story waits 41.
go("wait 40");
Assert.False(bgm.isPlaying);
go("wait 1");
Assert.True(bgm.isPlaying);
Assert.True(enabled("next") && enabled("auto") && enabled("home"));
Assert.False(enabled("prev"));
}

[Fact]
public void next_and_prev_turn_the_pages () {
story();
go("press next");
Assert.Equal("page1", pages());
Assert.True(enabled("prev"));
Assert.Null(find("auto"));
go("press next", "press next");
Assert.Equal("page3", pages());
Assert.False(enabled("next"));
go("press prev", "press prev", "press prev");
Assert.Equal("page0", pages());
Assert.False(enabled("prev"));
Assert.True(enabled("next") && enabled("auto"));
}

[Fact]
public void auto_plays_and_back_stops_at_the_first_page () {
story();
go("press auto");
Assert.NotNull(find("back"));
Assert.NotNull(find("home"));
Assert.Null(find("next") ?? find("prev") ?? find("auto"));
go("wait 11");
Assert.Equal("page1", pages());
go("press back");
Assert.Equal("page0", pages());
// back brings kuro straight to full alpha, and the paging buttons only come back on the 16th frame
// after it.
Assert.Equal(1.0f, alpha("kuro"));
go("wait 15");
Assert.Null(find("next"));
go("wait 1");
Assert.True(enabled("next") && enabled("auto") && enabled("home"));
Assert.False(enabled("prev"));
}

[Fact]
public void home_fades_out_and_returns_to_the_title () {
story();
go("press next", "press home");
Assert.False(bgm.isPlaying);
// kuro reaches full alpha within 30 frames, and the story is still there until the 31st.
go("wait 30");
Assert.Equal(1.0f, alpha("kuro"));
Assert.NotNull(find("story"));
go("wait 1");
Assert.Null(find("story"));
Assert.Null(find("next") ?? find("prev") ?? find("home"));
Assert.NotNull(find("title"));
go("wait 16", "press start");
Assert.Equal("page0", pages());
}

[Fact]
public void volume_buttons_step_the_music_and_the_bar () {
title();
go("press vol_down");
Assert.Equal(0.2f, bgm.volume, 3);
Assert.Equal(0.2f, find("volume").GetComponent<Image>().fillAmount, 3);
go("press vol_up");
Assert.Equal(0.4f, bgm.volume, 3);
}

[Fact]
public void each_press_plays_a_click_that_se_switches_off () {
title();
go("press vol_up");
Assert.Equal(1, effects());
var e = find("effect").GetComponent<AudioSource>();
Assert.True(e.isPlaying);
Assert.Equal("click", e.clip.name);
go("wait 17");
Assert.Equal(1, effects());
go("wait 1");
Assert.Equal(0, effects());
go("press se", "wait 5");
Assert.Equal(0.5f, alpha("se"));
Assert.Equal(0, effects());
go("press se");
Assert.Equal(1.0f, alpha("se"));
Assert.Equal(1, effects());
}

[Fact]
public void pictures_slide_and_ease_into_place () {
story();
go("press next", "wait 1");
// page1's picture starts at x -200 with soku 25 and is expected at -175 after one frame.
Assert.Equal(-175.0f, find("picture").transform.localPosition.x, 3);
go("wait 7");
var u = find("picture").GetComponent<ugokisc>();
Assert.False(u.saisyo);
Assert.Equal(new Vector3(0, 0, 0), u.transform.localPosition);
go("press next", "wait 1");
Assert.Equal(225.0f, find("picture").transform.localPosition.y, 3);
go("wait 20");
u = find("picture").GetComponent<ugokisc>();
Assert.False(u.saisyo);
Assert.Equal(new Vector3(0, 0, 0), u.transform.localPosition);
}

[Fact]
public void presses_outside_the_states_that_take_them_do_nothing () {
Assert.False(start.run("jump 3"));
start.build();
go("press vol_up");
Assert.Equal(0.4f, mein.vol);
// Volume presses are taken on the very frame of the cover click, with no 16-frame wait as start
// needs.
go("wait 31", "click", "press vol_up");
Assert.Equal(0.6f, mein.vol, 3);
go("wait 16", "press start", "wait 41", "press prev", "press vol_up");
Assert.Equal(0, effects());
Assert.Equal(0.6f, mein.vol, 3);
go("press next", "press auto");
Assert.Null(find("back"));
// home starts the fade-out, so the prev that follows is ignored and page1 stays.
go("press home", "press prev");
Assert.Equal("page1", pages());
}

[Fact]
public void volume_stops_at_full_and_snaps_to_silence () {
title();
go("press vol_up", "press vol_up", "press vol_up", "press vol_up");
Assert.Equal(1.0f, mein.vol);
Assert.Equal(1.0f, find("volume").GetComponent<Image>().fillAmount);
// Six downs from 1.0, one more than the five steps of 0.2 need, are expected to give exactly 0 in
// both vol and the source.
go("press vol_down", "press vol_down", "press vol_down", "press vol_down", "press vol_down", "press vol_down");
Assert.Equal(0.0f, mein.vol);
Assert.Equal(0.0f, bgm.volume);
}

[Fact]
public void auto_play_switches_on_a_running_total_and_loops () {
story();
go("press auto");
var turns = new List<int>();
string last = "page0";
for (int i = 1; i <= 52; i++){
go("wait 1");
if (pages() != last) turns.Add(i);
last = pages();
if (i == 41) Assert.Equal(1.0f, alpha("kuro"));
}
// The page turns come ten frames apart and then eleven for the last gap. The loop goes back to
// page1, not page0.
Assert.Equal(new[] {11, 21, 31, 41, 52}, turns);
Assert.Equal("page1", last);
}

[Fact]
public void sound_effects_hold_for_four_frames_and_drop_while_off () {
title();
var se = find("sound").GetComponent<sesc>();
// Giving oto_b a clip lets a narasu_b request play as well.
se.oto_b = se.oto_a;
Engine.Frame(false, () => se.narasu = true);
Engine.Frame(false, () => se.narasu = true);
go("wait 2");
Assert.Equal(1, effects());
go("wait 1");
// The second request, one frame after the first, only shows its effect three frames after the
// first one's.
Assert.Equal(2, effects());
go("wait 3");
Engine.Frame(false, () => { se.narasu = true; se.narasu_b = true; });
Assert.Equal(4, effects());
mein.seyn = false;
go("wait 4");
Engine.Frame(false, () => se.narasu = true);
mein.seyn = true;
go("wait 4");
// A request made while seyn is false is not played later once seyn is true again.
Assert.Equal(4, effects());
var keep = new GameObject("keep");
keep.AddComponent<kierusc>();
// A kierusc added by hand to a new object is still there after 30 frames.
go("wait 30");
Assert.NotNull(find("keep"));
}
}
