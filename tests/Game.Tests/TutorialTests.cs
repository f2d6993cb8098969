/*
 * Tests the tutorial's step sequence: which panel shows after each button, how long each step
 * waits, when play pauses, which hand hint shows for left or right controls, how the tutorial ends
 * with or without step 6, and the store walk-through that marks it shown. Build creates one hidden
 * panel per GameObject field of Tutors by reflection, and T reads a panel back by field name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	Tutors tutors;
	Controlls_Tap_Btn tap;

	public TutorialTests() : base("Tutorial") { }

	// Every panel of the tutorial starts hidden; each has an Animator and children 0..2 (1 and 2: the hand hints).
	void Build()
	{
		Scene.Info();
		tutors = Scene.Make("Tutors").Add<Tutors>(t =>
		{
			foreach (var f in typeof(Tutors).GetFields())
				if (f.FieldType == typeof(GameObject))
				{
					var panel = Scene.Make(f.Name, active: false);
					panel.Add<Animator>();
					for (int i = 0; i < 3; i++) Scene.Make(f.Name + i, panel);
					f.SetValue(t, panel);
				}
		});
		tap = Scene.Make("TapButton").Add<Controlls_Tap_Btn>(c => c.Tutorial_Enemies = Scene.Make("Tutorial_Enemies"));
		Scene.Load();
		Host.Frame();
	}

	GameObject T(string name) => (GameObject)typeof(Tutors).GetField(name).GetValue(tutors);

	// Presses a step's button and Tutor_Button (play resumes), then the next step shows after its delay and pauses.
	void Next(Action button, string step, float delay, int hint)
	{
		button();
		tutors.Tutor_Button();
		Assert.False(Communication.pause);
		// Checking at 0.1 s before the delay and at 0.1 s after it pins each step's timing to that
		// window.
		Host.Seconds(delay - 0.1f);
		Assert.False(T(step).activeSelf);
		Host.Seconds(0.2f);
		Assert.True(T(step).activeSelf);
		Assert.True(Communication.pause);
		if (hint == 0) return;
		// hint is 1 or 2, so 3 - hint is the other hint child, which stays hidden.
		Assert.True(T(step).transform.GetChild(hint).gameObject.activeSelf);
		Assert.False(T(step).transform.GetChild(3 - hint).gameObject.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void The_step_buttons_lead_through_steps_2_to_6_with_their_delays_and_the_hints_of_the_chosen_side(bool left)
	{
		Communication.LeftControlls = left; Communication.RightControlls = !left;
		Build();
		Assert.True(T("Tutor_1").activeSelf);
		Assert.True(Communication.pause);
		tutors.Tutor_1_btn();
		Assert.False(T("Tutor_1").activeSelf);

		int hint = left ? 1 : 2; // step 2 has them the other way round
		Next(tap.Tap_Btn_Controlls, "Tutor_2", 0.5f, 3 - hint);
		Next(tutors.Tutor_2_btn, "Tutor_3", 2, hint);
		Next(tutors.Tutor_3_btn, "Tutor_3_1", 0, hint);
		Next(tutors.Tutor_3_1_btn, "Tutor_4", 2, hint);
		Next(tutors.Tutor_4_btn, "Tutor_5", 0, hint);
		Next(tutors.Tutor_5_btn, "Tutor_6", 4, 0);
		Assert.False(Communication.t_6_1);

		tutors._Store_4();
		Host.Frame();
		Assert.False(T("Tutor_6").activeSelf);
		Assert.True(GameInformation.InfoControl.TutorShown);
	}

	[Fact]
	public void Without_step_6_the_tutorial_ends_after_step_5()
	{
		Communication.t_6_1 = false;
		Build();
		T("SkipBtn").SetActive(true);
		// With t_6_1 false, 4.1 s after step 5 (past step 6's 4 s delay) the complete panel shows
		// instead of step 6, and the skip button hides.
		tutors.Tutor_5_btn();
		tutors.Tutor_Button();
		Host.Seconds(4.1f);

		Assert.True(Communication.pause);
		Assert.False(T("SkipBtn").activeSelf);
		Assert.True(T("Complete_Tutor").activeSelf);
		Assert.False(T("Tutor_6").activeSelf);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void The_store_walk_through_shows_one_screen_at_a_time_and_the_last_marks_the_tutorial_shown(bool stepSixPending, bool shownBefore)
	{
		Communication.t_6_1 = stepSixPending;
		Build();
		var info = GameInformation.InfoControl;
		info.Tutorfirst = shownBefore;
		T("Pause").SetActive(true);
		var screens = new[] { "Pause", "Store_1", "Store_2", "Store_3", "Store_4" };
		var buttons = new Action[] { tutors._Pause, tutors._Store_1, tutors._Store_2, tutors._Store_3 };
		// Starting from Pause shown by hand, button i leaves only screen i+1 visible.
		for (int i = 0; i < 4; i++)
		{
			buttons[i]();
			foreach (var s in screens) Assert.Equal(s == screens[i + 1], T(s).activeSelf);
		}

		tutors._Store_4();
		foreach (var s in screens) Assert.False(T(s).activeSelf);
		// Only when step 6 is not pending does the last screen mark the tutorial shown and create
		// the file under dataPath; the skip button then shows only on a first showing.
		Assert.Equal(!stepSixPending, info.TutorShown);
		Assert.Equal(!stepSixPending && !shownBefore, T("SkipBtn").activeSelf);
		Assert.Equal(!stepSixPending, File.Exists(Path.Combine(dataPath, "HelicopterOIR.exe")));
	}
}
