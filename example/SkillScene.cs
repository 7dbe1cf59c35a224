// The skill objects of the "Battle" scene: the SkillManager object, the skill-UI controller (named and
// tagged "SkillUIController"; its Invoke_Fire / Invoke_Ice / Invoke_Thunder / Invoke_SuperBomb are what
// the skill buttons call) and one button per element ("SkillFire", "SkillIce", "SkillThunder") with
// SkillUI and its cooldown ring child.
using UnityEngine;

public static class SkillScene
{
	public static void Add(GameUIController ui, TutorialManager tutorial)
	{
		GameObject manager = Scene.Add<SkillManager>("SkillManager").gameObject;
		ui.SkillManager = manager;
		tutorial.SkillManager = manager;

		SkillUIController controller = Scene.Add<SkillUIController>("SkillUIController", "SkillUIController");
		controller.SkillButtons = new GameObject[3];
		for (int e = 0; e < 3; e++)
		{
			string name = "Skill" + SkillManager.ElementName[e];
			SkillUI button = Scene.Add<SkillUI>(name);
			button.Circle = Child(name + "Circle", button);
			button.Circle.AddComponent<SkillCircle>();
			Scene.Fill(button);
			controller.SkillButtons[e] = button.gameObject;
		}
	}

	static GameObject Child(string name, Component parent)
	{
		GameObject go = Scene.Obj(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
