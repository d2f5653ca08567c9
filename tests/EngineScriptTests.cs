/*
 * Checks single game scripts on the stub engine: each test builds the GameObjects a script
 * expects, advances simulated frames or seconds with Host, and asserts what the script did. Where
 * a script needs a serialized field, its object stays inactive while set_field writes the field
 * and is only then activated, so the script starts with that value.
 */
using System;
using UnityEngine;
using Xunit;

public class EngineScriptTests : GameTest
{
	class Row : CSlot { }

	[Fact]
	public void scroll_list_clones_the_template_alternates_backgrounds_and_lays_the_grid_out()
	{
		// The hierarchy list, Scroll view, UIGrid, slot01 and back is the shape the scroll list is
		// expected to look up, with slot01 serving as the template row.
		GameObject list = new GameObject("list");
		GameObject view = new GameObject("Scroll view");
		view.transform.SetParent(list.transform);
		view.AddComponent<UIScrollView>();
		GameObject grid = new GameObject("UIGrid");
		grid.transform.SetParent(view.transform);
		grid.AddComponent<UIGrid>();
		GameObject slot = new GameObject("slot01");
		slot.transform.SetParent(grid.transform);
		GameObject back = new GameObject("back");
		back.transform.SetParent(slot.transform);
		back.AddComponent<UISprite>();

		CUIScrollList scroll = list.AddComponent<CUIScrollList>();
		scroll.initialize_slot();
		CSlot[] slots = { scroll.add_slot<Row>(), scroll.add_slot<Row>(), scroll.add_slot<Row>() };
		scroll.refresh();
		Host.step();

		Assert.False(slot.activeSelf);
		// Rows alternate between a tinted back at alpha 0.2745 and a clear one, and the grid
		// stacks them 100 units apart, going down.
		Assert.Equal(new[] { 0.2745f, 0f, 0.2745f }, Array.ConvertAll(slots, s => s.transform.Find("back").GetComponent<UISprite>().alpha));
		Assert.Equal(new[] { 0f, -100f, -200f }, Array.ConvertAll(slots, s => s.transform.localPosition.y));
		Assert.Same(slots[1], scroll.find(s => s == slots[1]));

		scroll.initialize_slot();
		// A second initialize_slot destroys the added rows. The test compares with == null
		// because, as in Unity's Object equality, a destroyed object compares equal to null.
		Assert.True(slots[0] == null);
		Assert.Null(scroll.find(s => true));
	}

	[Fact]
	public void resizer_keeps_the_reference_size_and_grows_on_taller_screens()
	{
		GameObject ui = new GameObject("ui");
		new GameObject("camera").transform.SetParent(ui.transform);
		Camera camera = ui.transform.Find("camera").gameObject.AddComponent<Camera>();
		CUIResizer resizer = ui.AddComponent<CUIResizer>();
		Assert.Equal(1f, camera.orthographicSize, 3);

		Host.set_screen(1080, 2340);
		resizer.resize(camera);
		// For a 1080 by 2340 screen the expected size is 2.1667 divided by 1.7778, about 1.219:
		// the screen's aspect over the 16:9 reference.
		Assert.Equal(2340f / 1080f / (16f / 9f), camera.orthographicSize, 3);
		Assert.Equal(67f, resizer.get_3dcamera_ratio(), 3);
	}

	[Fact]
	public void auto_destroy_removes_its_object_after_the_duration()
	{
		GameObject go = new GameObject("effect");
		go.SetActive(false);
		set_field(go.AddComponent<CAutoDestroy>(), "duration", 0.5f);
		go.SetActive(true);

		// With a half-second duration the object is still present after 0.4 seconds and gone after
		// 0.6 in total.
		Host.run_for(0.4f);
		Assert.False(go == null);
		Host.run_for(0.2f);
		Assert.True(go == null);
	}

	[Fact]
	public void power_pushes_every_rigidbody_under_the_target_on_a_click()
	{
		GameObject planets = new GameObject("planets");
		GameObject planet = new GameObject("planet");
		planet.transform.SetParent(planets.transform);
		Rigidbody body = planet.AddComponent<Rigidbody>();
		body.isKinematic = true;

		GameObject power = new GameObject("power");
		power.SetActive(false);
		CPower script = power.AddComponent<CPower>();
		set_field(script, "target", planets.transform);
		set_field(script, "power", 10f);
		power.SetActive(true);

		Host.step(3);
		Assert.True(body.isKinematic);
		Assert.Equal(0f, planet.transform.position.z);

		Host.press_mouse();
		Host.step(3);
		Assert.False(body.isKinematic);
		Assert.True(planet.transform.position.z > 0f);
	}

	[Fact]
	public void battle_clear_time_is_measured_from_begin_to_end()
	{
		CBattleClearTimeManager timer = new GameObject("timer").AddComponent<CBattleClearTimeManager>();
		Host.run_for(1f);
		timer.begin();
		Host.run_for(2f);
		timer.end();
		Assert.Equal(2f, timer.get_clear_time(), 2);
	}

	[Fact]
	public void object_pool_allocates_batches_and_refuses_a_double_push()
	{
		int made = 0;
		// A batch size of 2 creates two objects up front. The third pop empties the pool and makes
		// another batch, so made reaches 4.
		var pool = new CGameObjectpool<object>(2, "original", original => { made++; return new object(); });
		Assert.Equal(2, made);

		object a = pool.pop();
		pool.pop();
		pool.pop();
		Assert.Equal(4, made);

		pool.push(a);
		// The second push of the same object must be refused: a comes back once, and the next pop
		// yields a different object.
		pool.push(a);
		Assert.Same(a, pool.pop());
		Assert.NotSame(a, pool.pop());
	}

	enum KEY { idle }

	class State : MonoBehaviour, IState
	{
		public void on_enter() { }
		public void on_exit() { }
		public void on_message(Enum message, params object[] args) { }
	}

	[Fact]
	public void state_generation_types_make_a_child_or_share_the_parent()
	{
		GameObject parent = new GameObject("parent");

		IStateObjectGenerationType create_new = new CStateCreateNewObject();
		IState child_state = create_new.make_state_object<State>(parent, KEY.idle);
		GameObject child = ((State)child_state).gameObject;
		Assert.Same(parent.transform, child.transform.parent);
		Assert.Equal("idle", child.name);
		create_new.set_active(child_state, false);
		Assert.False(child.activeSelf);

		// The single-object type hands back the parent itself, so deactivating it disables only
		// the component and leaves the parent active.
		IStateObjectGenerationType single = new CStateSingleObject();
		IState shared = single.make_state_object<State>(parent, KEY.idle);
		Assert.Same(parent, ((State)shared).gameObject);
		single.set_active(shared, false);
		Assert.False(((State)shared).enabled);
		Assert.True(parent.activeSelf);
	}
}
