/*
 * Refreshes a reinforcement label from BaseLogic about once a second, adding a countdown while the
 * next reinforcement is pending, and reveals the respawn button when that countdown hits zero with
 * reinforcements left.
 */
using UnityEngine;

public class BattalionPanelMenu : MonoBehaviour
{
    public UILabel podkreplenieLabel;
    public UILabel startMission;
    public GameObject buttonRespawn;
    private float updateTimer;

    private void Start()
    {
        buttonRespawn.SetActive(false);
    }

    private void Update()
    {
        if (Time.time > updateTimer + 1f)
        {
            if (BaseLogic.FORCES_ADD_TIME - BaseLogic.ROUND_TIME >= 0)
            {
                podkreplenieLabel.text = "Подкреплений осталось: " + BaseLogic.FORCES + "\nВремя до следующего подкрепления: " +
                    (BaseLogic.FORCES_ADD_TIME - BaseLogic.ROUND_TIME) + " сек";
                // Inside the outer check this holds only when the remaining time is exactly zero;
                // nothing here hides the button again.
                if (BaseLogic.FORCES_ADD_TIME - BaseLogic.ROUND_TIME <= 0 && BaseLogic.FORCES > 0)
                {
                    buttonRespawn.SetActive(true);
                }
            }
            else
            {
                podkreplenieLabel.text = "Подкреплений осталось: " + BaseLogic.FORCES;
            }
            updateTimer = Time.time;
        }
    }
}
