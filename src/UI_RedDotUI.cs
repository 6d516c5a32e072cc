/*
 * Drives the aiming overlay for the ShootingPlayerController found in its parents. Start
 * subscribes to that player's status-change and reset events, which show or hide the overlay.
 * Update fills the aim gauge, sizes the red dot and labels what the aim is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_RedDotUI : MonoBehaviour
{

    public GameObject ui;
    public Image slider;
    public Text targetNameText;
    public RectTransform redDot;
    private RectTransform m_rect;
    private ShootingPlayerController playerController;

    private Vector2 screenSize;
    // Use this for initialization
    void Start()
    {
        m_rect = GetComponent<RectTransform>();
        playerController = GetComponentInParent<ShootingPlayerController>();
        // These subscriptions are the only thing that makes ui visible again after Start hides it.
        playerController.onPlayerGamingStatusChange += OnPlayerGamingStatusChange;
        playerController.onResetPlayer += OnPlayerReset;
        ui.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (playerController == null)
        {
            return;
        }

        if (slider.gameObject.activeSelf)
        {
            slider.fillAmount = playerController.getAimValue;
            screenSize = new Vector2(m_rect.rect.width, m_rect.rect.height);
            // The dot's size is the panel size scaled by the player's red-dot fractions; for
            // example 800x600 with uSize 0.1 and vSize 0.2 gives 80x120.
            redDot.sizeDelta = new Vector2(screenSize.x * playerController.redDot.uSize, screenSize.y * playerController.redDot.vSize);
        }

        if (playerController.gamingStatus == ShootingPlayerController.PlayerGamingStatus.Aim && (GameController.instance != null))
        {
            switch (GameController.instance.gameLevel.goalType)
            {
                case ShootingGameGoalType.Score:
                    if (playerController.fireData != null)
                    {
                        if (playerController.fireData.ring > 0)
                        {
                            // For example, ring 8 shows "8Point"; a ring of 0 or less clears the
                            // label.
                            targetNameText.text = playerController.fireData.ring + "Point";
                        }
                        else
                        {
                            targetNameText.text = string.Empty;
                        }

                        // Battle mode never labels rings, so this overrides the text set just
                        // above.
                        if (GameController.instance.gameLevel.gameMode == ShootingGameMode.Battle)
                        {
                            targetNameText.text = string.Empty;
                        }
                    }
                    break;
                case ShootingGameGoalType.Kill:
                    if (playerController.fireData != null)
                    {
                        if (playerController.fireData.targets.Count > 0)
                        {
                            ShootingTarget target = playerController.fireData.targets[0];
                            // Only the first target hit is named.
                            targetNameText.text = target.name;
                        }
                        else
                        {
                            targetNameText.text = string.Empty;
                        }
                    }
                    break;
            }
        }
        else
        {
            targetNameText.text = string.Empty;
        }
    }

    void OnPlayerGamingStatusChange(ShootingPlayerController.PlayerGamingStatus changeStatus)
    {
        // The overlay appears on Aim only for a player that is not AI-controlled; any other status
        // hides it.
        if (changeStatus == ShootingPlayerController.PlayerGamingStatus.Aim)
        {
            if (!playerController.isAIControl)
            {
                ui.SetActive(true);
            }

        }
        else
        {
            ui.SetActive(false);
        }
    }

    void OnPlayerReset()
    {
        ui.SetActive(false);
    }

}
