/*
 * Runs a scripted mission as a chain of steps: ID_MISSION selects the script and ID_QUEST is the
 * current step. StartMission points TargetGUI's static target and text at the first objective.
 * Each CompleteQuest message, sent by a MissionObject whose QUEST_ID matches, advances ID_QUEST
 * and retargets the marker, mostly from QUEST_TARGET at the new index. ShowHint takes away player
 * control and shows a hint, which Update dismisses on certain keys. Mission -1 ends at step 29 by
 * fading out and then, after five seconds, loading scene 0.
 */
using UnityEngine;
using System.Collections;

public class MissionScenario : MonoBehaviour {

	/// <summary>
	/// Only the values -1 and 0 have steps here; any other value sets no target.
	/// </summary>
	public int ID_MISSION;
	public int ID_QUEST;
	/// <summary>
	/// Read directly at index ID_QUEST, so mission -1 needs entries up to index 28, at least 29
	/// elements. QUEST_TARGET2 supplies the mission 0 starting point for players whose SideReal is
	/// not 1.
	/// </summary>
	public GameObject[] QUEST_TARGET;
	public GameObject[] QUEST_TARGET2;

	public GameObject HINT_LABEL;
	/// <summary>
	/// True while a hint is on screen; it gates the dismiss keys in Update.
	/// </summary>
	private bool hintShow;
	public bool showChatHint;

	void Start () {
		// GameObject.Find only returns active objects, so the label must be active when the scene
		// starts. It is hidden straight after being found.
		HINT_LABEL = GameObject.Find("HINT_LABEL");
		HINT_LABEL.SetActive(false);
		StartMission();
	}

	void StartMission () {
		if (ID_MISSION == -1) {
			TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
			TargetGUI.target = QUEST_TARGET[0];
		}
		if (ID_MISSION == 0) {
			// Both sides get the same text but different first targets.
			if (BaseLogic.SideReal == 1) {
				TargetGUI.TARGET_TEXT = "СБОР";
				TargetGUI.target = QUEST_TARGET[0];
			}else{
				TargetGUI.TARGET_TEXT = "СБОР";
				TargetGUI.target = QUEST_TARGET2[0];
			}
		}
	}

	void Update () {
		if (hintShow) {
			// Control comes back only after noFireOnMouseClick's 0.3 s wait, so the dismissing
			// click itself is handled while _control is still false.
			if (Input.GetKeyDown(KeyCode.Mouse0)) {
				StartCoroutine("noFireOnMouseClick");
				BaseLogic._player.GetComponent<FPSPlayer>().DisableKeys(false);
				HINT_LABEL.SetActive(false);
				hintShow = false;
			}
			// Right click, R or Space re-enable the keys and restore control at once.
			if (Input.GetKeyDown(KeyCode.Mouse1) || Input.GetKeyDown(KeyCode.R) || Input.GetKeyDown(KeyCode.Space)) {
				BaseLogic._player.GetComponent<FPSPlayer>().DisableKeys(false);
				HINT_LABEL.SetActive(false);
				hintShow = false;
				BaseLogic._control = true;
			}
			// Unlike the other branches, Q hides the hint and restores _control without calling
			// DisableKeys(false).
			if (Input.GetKeyDown(KeyCode.Q)) {
				HINT_LABEL.SetActive(false);
				hintShow = false;
				BaseLogic._control = true;
			}
		}
	}

	IEnumerator noFireOnMouseClick () {
		yield return new WaitForSeconds(0.3f);
		BaseLogic._control = true;
	}

	/// <summary>
	/// Hides the inventory, clears _control and disables the player's keys before showing the text.
	/// One of Update's dismiss keys undoes this.
	/// </summary>
	void ShowHint (string text) {
		BaseLogic._player.SendMessage("HideInventory");
		BaseLogic._control = false;
		BaseLogic._player.GetComponent<FPSPlayer>().DisableKeys(true);
		hintShow = true;
		HINT_LABEL.SetActive(true);
		HINT_LABEL.GetComponent<UILabel>().text = text;
	}

	void CompleteQuest () {
		// Incrementing first means ID_QUEST names the step being entered. For example, finishing
		// step 3 turns it into 4, and the block for 4 targets QUEST_TARGET[4].
		ID_QUEST++;
		if (ID_MISSION == -1) {
			if (ID_QUEST == 1) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nУправление персонажем производится с помощью клавиш WASD (движение), SPACE - прыжок, CTRL - сесть. Быстрый бег - клавиша SHIFT.\n\nЧтобы продолжить, нажмите левую кнопку мыши.");
			}
			if (ID_QUEST == 2) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nДля того, чтобы взять оружие, боеприпасы и любые другие предметы, а также сесть в автомобиль, наведите на него и нажмите клавишу E.");
			}
			if (ID_QUEST == 3) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 4) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nЗарядите оружие, зажав клавишу R. Удерживайте клавишу до полной перезарядки оружия.");
			}
			if (ID_QUEST == 5) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nУстановите тактический фонарь, зайдя в инвентарь на клавишу Q, выберав его и нажав 'Использовать'.");
			}
			if (ID_QUEST == 6) {
				TargetGUI.TARGET_TEXT = "УНИЧТОЖИТЬ";

				// If the named wolf is missing or already dead, the recursive call moves on to
				// step 7. Step 6's hint is still shown afterwards, and the step 7 check further
				// down then sees ID_QUEST 7 and sets the same target again.
				GameObject targetSostav = GameObject.Find("_ANIMAL_WOLF_03");
				if (targetSostav && !targetSostav.GetComponent<AnimalAI>().isDead) {
					TargetGUI.target = targetSostav;
				}else{
					CompleteQuest();
				}
				ShowHint("Подсказка:\n\nПри стрельбе учитывйте баллистику, расстояние до цели, скорость полета пули. Не забывайте перезаряжать оружие на клавишу R.\n\nЧтобы продолжить, прицельтесь, нажав на правую кнопку мыши.");
			}
			if (ID_QUEST == 7) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 8) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 9) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 10) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 11) {
				TargetGUI.TARGET_TEXT = "НАЙТИ ТРАНСПОРТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 12) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nИспользуйте аккумулятор, бензин и отвертку, чтобы завести автомобиль. Нажмите на клавишу Q, поочередно используйте аккумулятор, бензин, отвертку. Чтобы включить вид от 3 лица, нажмите на V. Фары включаются на клавишу L.");
			}
			if (ID_QUEST == 13) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 14) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nВы взяли автоматический пистолет 'GLOCK'. Чтобы переключить режим ведения огня с одиночного на автоматический, нажмите клавишу F.");
			}
			if (ID_QUEST == 15) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nВставьте магазин в оружие, нажав клавишу R.");
			}
			if (ID_QUEST == 16) {
				TargetGUI.TARGET_TEXT = "УНИЧТОЖИТЬ";
				GameObject targetSostav = GameObject.Find("_ANIMAL_BEAR_01");
				if (targetSostav && !targetSostav.GetComponent<AnimalAI>().isDead) {
					TargetGUI.target = targetSostav;
				}else{
					CompleteQuest();
				}
				// After a recursive skip, this sets the target back to the looked-up bear, or to
				// null when it was not found. The step 17 check below then runs with ID_QUEST 17
				// and sets QUEST_TARGET[17].
				TargetGUI.target = targetSostav;
				ShowHint("Подсказка:\n\nБудьте осторожны, впереди опасный враг. Цельтесь в голову, чтобы добиться максимального урона.");
			}
			if (ID_QUEST == 17) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 18) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 19) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 20) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 21) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nРасчистите завал на дороге с помощью аммонала. Комбинируйте заправленную зажигалку с аммоналом, чтобы поджечь фитиль.");
			}
			if (ID_QUEST == 22) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 23) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 24) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 25) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 26) {
				TargetGUI.TARGET_TEXT = "ВЗЯТЬ ПРЕДМЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
			if (ID_QUEST == 27) {
				TargetGUI.TARGET_TEXT = "СЕСТЬ В ВЕРТОЛЕТ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nИспользуйте аккумулятор, бензин и отвертку, чтобы завести вертолет.");
			}
			if (ID_QUEST == 28) {
				TargetGUI.TARGET_TEXT = "ДВИЖЕНИЕ";
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
				ShowHint("Подсказка:\n\nУправление в вертолете.\nSHIFT - увеличить тягу.\nCTRL - уменьшить тягу.\nЧтобы включить вид от 3 лица, нажмите на V. Фары включаются на клавишу L.\n\nЛетите к точке эвакуации.");
			}
			// Last tutorial step: closes the inventory, hides the inventory panel, writes the
			// congratulation into RESPAWN_LABEL when it exists, starts a fade to black, and
			// schedules ExitGame. The target is left unchanged.
			if (ID_QUEST == 29) {
				BaseLogic._player.SendMessage("HideInventory");
				BaseLogic._inventory4.SetActive(false);
				GameObject label1 = GameObject.Find("RESPAWN_LABEL");
				if (label1) {
					label1.GetComponent<UILabel>().text = "ПОЗДРАВЛЯЕМ!\nВЫ УСПЕШНО ПРОШЛИ ОБУЧЕНИЕ";
				}
				GameObject myLevelLoadFadeObj = Instantiate(BaseLogic._player.GetComponent<FPSPlayer>().levelLoadFadeObj);
					myLevelLoadFadeObj.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 500);
				StartCoroutine("ExitGame");
			}
		}

		// Mission 0 has one further step. The text depends on the side, while the target is
		// QUEST_TARGET[1] for both, and later increments change nothing.
		if (ID_MISSION == 0) {
			if (ID_QUEST == 1) {
				if (BaseLogic.SideReal == 1) {
					TargetGUI.TARGET_TEXT = "УДЕРЖАТЬ";
				}else{
					TargetGUI.TARGET_TEXT = "УНИЧТОЖИТЬ";
				}
				TargetGUI.target = QUEST_TARGET[ID_QUEST];
			}
		}
	}

	/// <summary>
	/// Waits five seconds, clears PLAYER_DEATH, leaves the Photon room only if one is joined, then
	/// loads scene 0.
	/// </summary>
	IEnumerator ExitGame () {
		yield return new WaitForSeconds(5f);
				BaseLogic.PLAYER_DEATH = false;
				if (PhotonNetwork.room != null) {
					PhotonNetwork.LeaveRoom();
				}
				Application.LoadLevel(0);
	}

	/// <summary>
	/// Clears the respawn timer label's text eight seconds after the coroutine starts.
	/// </summary>
	IEnumerator HideHint () {
		yield return new WaitForSeconds(8f);
		BaseLogic._respawnTimerGui.GetComponent<UILabel>().text = string.Empty;
	}

}
