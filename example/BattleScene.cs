// The "Battle" scene (bow, arrows, enemy waves, effects, fence, battle UI, tutorial, skills) and the
// "Result" scene (rewards and EXP), with the prefabs the battle instantiates.
using UnityEngine;
using EasyMotion2D;

public static class BattleScene
{
	// EnemyManager finds its pooled clones by these names: entry i is enemy type 18 + i.
	static readonly string[] EnemyNames = { "EnemyYuanshiren", "EnemyBaoZi", "EnemyYeZhu", "EnemyTouShiYuanShiRen1", "EnemyFeiLong",
		"EnemyXingXing", "EnemyTouShiChe1", "EnemyYuanshirenBoss1", "EnemyYuanshirenBoss2", "EnemyYuanshirenBoss3", "EnemyYuanshirenBoss4",
		"EnemyYuanshirenBoss5", "EnemyBoss30", "EnemyBoss31", "EnemyBoss32", "EnemyBoss33", "EnemyBoss34", "EnemyBoss35" };

	public static void Build()
	{
		GameUIController ui = Scene.Add<GameUIController>("UIController", "UIController");
		TutorialManager tutorial = Scene.Add<TutorialManager>("TutorialManager");
		BattleUIManager battleUI = Scene.Add<BattleUIManager>("BattleUIManager");
		EnemyManager enemies = Scene.Add<EnemyManager>("EnemyManager");
		BowManager bows = Scene.Add<BowManager>("BowManager");
		EffectFactory effects = Scene.Add<EffectFactory>("EffectFactory");
		Fence fence = Scene.Add<Fence>("Fence");
		fence.transform.position = new Vector3(Common.FENCE_X, 0f, 0f);
		fence.ManaRecoverRate = 0.5f;
		GameObject debug = Scene.Add<DebugHud>("Debug", "Debug").gameObject;

		GameObject arrow = Scene.Prefab("Arrow", "NPC");
		Sprite(arrow);
		BoxCollider arrowCollider = arrow.AddComponent<BoxCollider>();
		arrowCollider.size = new Vector3(40f, 10f, 1f);
		arrowCollider.isTrigger = true;
		arrow.AddComponent<ArrowBase>();
		// 23 bows by CurrentEquip, then the tutorial bow.
		bows.Bow = new GameObject[24];
		for (int i = 0; i < bows.Bow.Length; i++)
		{
			bows.Bow[i] = Scene.Prefab(i < 23 ? "Bow" + i : "BowTeach", "Bow");
			Sprite(bows.Bow[i]);
			BowBase bow = bows.Bow[i].AddComponent<BowBase>();
			bow.m_Bullet = arrow;
			Scene.Fill(bow);
		}

		enemies.EnemyData = new GameObject[EnemyNames.Length];
		for (int i = 0; i < EnemyNames.Length; i++) enemies.EnemyData[i] = Enemy(18 + i);
		enemies.m_Fence = fence.gameObject;

		effects.EffectBomb = Effect<EffectHited>("EffectBomb", 0.5f).gameObject;
		effects.EffectBombLeft = Effect<EffectHited>("EffectBombLeft", 0.5f).gameObject;
		effects.EffectCritical = Effect<EffectHited>("EffectCritical", 0.5f).gameObject;
		effects.EffectStoneBomb = Effect<EffectHited>("EffectStoneBomb", 0.5f).gameObject;
		effects.EffectHited = Effect<EffectHited>("EffectHited", 0.3f).gameObject;
		effects.EffectTest = Effect<EffectTest>("EffectTest", 0f).gameObject;
		effects.EffectIce = Effect<EffectIce>("EffectIce", 0f, "Die").gameObject;
		effects.EffectThunder = Effect<EffectThunder>("EffectThunder", 0f, "Die").gameObject;
		effects.EffectFireBall = Effect<EffectFireBall>("EffectFireBall", 0f).gameObject;
		effects.EffectFireBall.GetComponent<EffectFireBall>().Speed = 2f;
		effects.EffectSuperBomb = Effect<EffectSuperBomb>("EffectSuperBomb", 0f).gameObject;
		effects.EffectSuperBomb.GetComponent<EffectSuperBomb>().Speed = 2f;
		EffectStone stone = Effect<EffectStone>("EffectStone", 0f);
		stone.Speed = 300f;
		stone.AngleSpeed = 360f;
		effects.EffectStone = stone.gameObject;
		EffectZex zex = Effect<EffectZex>("EffectZex", 0f);
		zex.Speed = 300f;
		zex.AngleSpeed = 360f;
		effects.EffectZex = zex.gameObject;

		// The pointer aims through this: the bow turns only toward a collider under it.
		GameObject background = Scene.Obj("Background");
		background.transform.position = new Vector3(0f, 0f, 10f);
		background.AddComponent<BoxCollider>().size = new Vector3(960f, 640f, 1f);

		UIPanelManager panels = Scene.Add<UIPanelManager>("UIPanelManager");
		Scene.Obj("PanelTemple").transform.parent = panels.transform;
		Scene.Obj("StageBegin").transform.parent = panels.transform;

		battleUI.GameUIController = ui.gameObject;
		battleUI.TutorialManager = tutorial.gameObject;
		tutorial.GameUIController = ui.gameObject;
		tutorial.EnemyManager = enemies.gameObject;
		tutorial.BowManager = bows.gameObject;
		tutorial.BattleUIManager = battleUI.gameObject;
		ui.BowManager = bows.gameObject;
		ui.BattleUIManager = battleUI.gameObject;
		ui.TutorialManager = tutorial.gameObject;
		ui.EnemyManager = enemies.gameObject;
		ui.Fence = fence.gameObject;
		ui.m_pUIPanelManager = panels;
		ui.m_DebugGroup = ui.m_DebugManager = debug;
		ui.ShowStageTittleTime = 2f;
		ui.Purduct = new GameObject[5];
		for (int i = 0; i < ui.Purduct.Length; i++)
		{
			ShopUnit tile = Scene.Add<ShopUnit>("Purduct" + i);
			Scene.FillUnder(tile);
			ui.Purduct[i] = tile.gameObject;
		}
		SkillScene.Add(ui, tutorial);

		Scene.Fill(battleUI, ("m_TeachGroup", 8));
		ui.m_PauseButton = battleUI.m_PauseButton;
		ui.m_PauseUI = battleUI.m_PauseUI;
		tutorial.GameSpeedCover = battleUI.GameSpeedCover;
		Scene.Fill(ui);
		MainMenuScene.FillTutorial(tutorial);
		Scene.Fill(enemies);
		Scene.Fill(fence, ("LiBa", 3));
		Scene.Under(ui.BattleShopGroup, ui.Purduct);
		Scene.Under(battleUI.SuperBombGourp, ui.SuperBombNumber);
		Scene.Under(ui.m_GameOverPanel, ui.m_HaveShengShuiObj, ui.m_NoShengShuiObj, ui.m_ShengShuiNumSprite);
		HideDialogs(ui);
		Scene.Hide(battleUI.m_TeachGroup);
		FirstScene.Camera(null);
	}

	public static void BuildResult()
	{
		GameUIController ui = Scene.Add<GameUIController>("UIController", "UIController");
		ResultManager result = Scene.Add<ResultManager>("ResultManager");
		ui.ResultManager = result.gameObject;
		ui.TutorialManager = MainMenuScene.Tutorial(ui.gameObject).gameObject;
		result.GameUIManager = ui.gameObject;
		Scene.Fill(ui, ("Purduct", 0));
		HideDialogs(ui);
		Scene.Fill(result);
		FirstScene.Camera(null);
	}

	// GameUIController's dialogs start hidden in every scene that holds it: pause, game over, stage unlock, the
	// confirm and its buttons, the battle shop, the 1-mao pack's success.
	public static void HideDialogs(GameUIController ui)
	{
		Scene.Hide(ui.m_PauseUI, ui.m_GameOverPanel, ui.m_GameActivePanel, ui.ComfirmGroup, ui.BattleShopGroup,
			ui.ComfirmButton_Yes, ui.ComfirmButton_No, ui.ComfirmButton_Comfirm, ui.m_Get1MaoPackSuccessPanel);
	}

	static void Sprite(GameObject go)
	{
		go.AddComponent<EasyMotion2D.SpriteRenderer>();
		go.AddComponent<SpriteAnimation>().endEvent = "";
	}

	// Normal enemies walk at 30 and hit for 2; the throwers (21, 24) stop short of the fence; the
	// bosses and towers (25 to 35) are slow, strong and gain 100 HP a stage.
	static GameObject Enemy(int type)
	{
		GameObject go = Scene.Prefab(EnemyNames[type - 18], "Enemy");
		go.AddComponent<BoxCollider>().size = new Vector3(60f, 80f, 1f);
		EnemyBase enemy = type == 19 ? go.AddComponent<EnemyBaoZi>() : type == 22 ? go.AddComponent<EnemyFeiLong>()
			: type >= 25 ? go.AddComponent<EnemyBoss>() : go.AddComponent<EnemyBase>();
		enemy.m_EnemyType = (ENEMY_TYPE)type;
		enemy.m_BaseMoveSpeed = type >= 25 ? 15f : 30f;
		enemy.m_Attack = type >= 25 ? 10 : 2;
		enemy.m_HPAddRate = type >= 25 ? 100f : 10f;
		enemy.m_AttackDistance = type == 21 || type == 24 ? 250f : 0f;
		return go;
	}

	// An effect prefab named as EffectFactory matches it; the name is also its animation's prefix.
	// Only the effects that end on their animation's "Die" event get one.
	static T Effect<T>(string name, float duration, string endEvent = "") where T : EffectBase
	{
		GameObject go = Scene.Prefab(name);
		Sprite(go);
		go.GetComponent<SpriteAnimation>().endEvent = endEvent;
		T effect = go.AddComponent<T>();
		effect.m_EffectName = name;
		effect.m_AnimationDuration = duration;
		return effect;
	}
}

// Stands in for the developer's debug HUD (tagged "Debug"), which is not in the sources: it takes the
// HUD's messages and shows nothing.
public class DebugHud : MonoBehaviour
{
	void FreshWaveNumber(int wave) { }
	void ResetTime() { }
	void ChangeConter(bool on) { }
	void SetbControllerDebug(bool on) { }
	void DebugStart() { }
	void DebugFinish() { }
}
