/*
 * Settings panel that is hidden at Start. It fills the control-type dropdown and sets both toggles
 * from the current static settings, and each handler writes a changed value straight back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_GameSettingUI : Cyvotor_ComponentSingletonObject<UI_GameSettingUI>
{
    public GUI_Button closeButton;

    public Dropdown dropdown;
    public Toggle soundToggle, musicToggle;

    void Start()
    {
        Hide();
        closeButton.SetNewListener(closeButton_OnClick);

        dropdown.options = new List<Dropdown.OptionData>(){
            new Dropdown.OptionData(GameOperatingType.Touch.ToString()),
            new Dropdown.OptionData(GameOperatingType.Button.ToString())
        };

        // The dropdown index is the enum value cast to int, so Touch and Button must be 0 and 1,
        // matching the option order above.
        this.dropdown.value = (int)GameSettingController.inter.gameOperatingType;

        // A toggle shows on while its matching Off flag is false, and the handlers invert the
        // value back.
        soundToggle.isOn = !Cyvotor_AudioManager.soundOff;

        musicToggle.isOn = !Cyvotor_AudioManager.musiceOff;
    }

    private void closeButton_OnClick(GameObject go)
    {
        Hide();
    }

    public void OnSoundToggleChange(bool boolValue)
    {
        Cyvotor_AudioManager.soundOff = !boolValue;
    }

    public void OnMusicToggleChange(bool boolValue)
    {
        Cyvotor_AudioManager.musiceOff = !boolValue;
    }

    public void OnOperatingChange(int changeValue)
    {
        GameSettingController.inter.gameOperatingType = (GameOperatingType)changeValue;
    }
}
