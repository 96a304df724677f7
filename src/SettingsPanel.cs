/*
 * Settings screen for sound, vibration and language. Bind finds each control and binds its click.
 * The toggles flip the saved flag, redraw through SetOffOn and save. Each language button switches
 * GLocal and the saved language, updates the label and closes the picker. Show and Close keep the
 * label and the picker in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : HudBase
{

    public Transform btn_sound;
    public Transform btn_vibrate;

    public GameObject grp_select_language;
    public Text txt_current_language;

    public override void Show()
    {
        base.Show();

        // txt_current_language is found in Bind, so Bind must have run before Show.
        txt_current_language.text = GLocal.Get(GData.data.language);
    }

    public override void Bind()
    {
        base.Bind();

        btn_sound = transform.Find("btn_sound");
        SetOffOn(btn_sound, GData.data.isSound);

        GClass.BindClick(this, "btn_sound", () =>
        {
            GData.data.isSound = !GData.data.isSound;
            SetOffOn(btn_sound, GData.data.isSound);
            GData.Save();
            // Only the sound setting is pushed to GSound; vibration is just saved.
            GSound.Set(GData.data.isSound);
        });

        btn_vibrate = transform.Find("btn_vibrate");
        SetOffOn(btn_vibrate, GData.data.isVibrate);
        GClass.BindClick(this, "btn_vibrate", () =>
        {
            GData.data.isVibrate = !GData.data.isVibrate;
            SetOffOn(btn_vibrate, GData.data.isVibrate);
            GData.Save();
        });

        grp_select_language = transform.Find("grp_select_language").gameObject;
        GClass.BindClick(this, "btn_language", () =>
        {
            bool act = grp_select_language.activeSelf;
            grp_select_language.SetActive(!act);
        });
        txt_current_language = transform.Find("btn_language/txt_current_language").GetComponent<Text>();
        GClass.BindClick(this, "grp_select_language/content/btn_select_zh", () =>
        {
            // GLocal switches before the label is looked up, so that lookup runs against the new
            // setting.
            GLocal.Set("zh");
            GData.SetLanguage("zh");
            txt_current_language.text = GLocal.Get(GData.data.language);
            grp_select_language.SetActive(false);
        });


        GClass.BindClick(this, "grp_select_language/content/btn_select_tc", () =>
        {
            GLocal.Set("tc");
            GData.SetLanguage("tc");
            txt_current_language.text = GLocal.Get(GData.data.language);
            grp_select_language.SetActive(false);
        });

        GClass.BindClick(this, "grp_select_language/content/btn_select_en", () =>
        {
            GLocal.Set("en");
            GData.SetLanguage("en");
            txt_current_language.text = GLocal.Get(GData.data.language);
            grp_select_language.SetActive(false);
        });


    }

    /// <summary>
    /// Child 0 is the on image and child 1 the off image, and both must exist.
    /// </summary>
    public void SetOffOn(Transform obj, bool ison)
    {
        obj.GetChild(0).gameObject.SetActive(ison);
        obj.GetChild(1).gameObject.SetActive(!ison);
    }

    public override void Close()
    {
        base.Close();
        // Hiding the picker here means the screen reopens with it closed.
        grp_select_language.SetActive(false);
    }

}
