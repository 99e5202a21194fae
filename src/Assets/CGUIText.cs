/*
 * Shows one on-screen text message, with an optional icon, whose position, size and anchor come
 * from its type. Init arms it and records the start time. Each GUI pass, Render works out color
 * and alpha from the real time elapsed, and Update turns the message off once its lifetime or its
 * quit fade has run out. Quit starts a separate linear fade that replaces the normal timeline.
 * With priority -1, Render also moves the text up and draws a challenge line below it.
 */
using UnityEngine;

public class CGUIText {
    public enum eGUITextType {
        Standard = 0,
        UpperMessage,
        MainMessage,
    }
    private struct sText {
        public eGUITextType type;
        public string str;
        public Texture tex;
        public Vector2 pos;
        public Color color;
        public Color highlightColor;
        public float fontSize;
        public TextAnchor anchor;
    };
    /* VARIABLES */
    // active
    private bool active;
    // text
    private sText text;
    // timer
    private float timer;
    /// <summary>
    /// Lifetime in seconds; zero or less means no timed expiry and no fade out, so only Quit can
    /// end the message.
    /// </summary>
    private float maxtime;
    // quit
    private bool bQuit;
    private float timeQuit;
    private float maxtimeQuit;
    // priority
    public int priority;

    public CGUIText() {
        active = false;
    }
    /// <summary>
    /// Standard leaves pos, fontSize and anchor as they were, so a fresh instance keeps them at
    /// their zero defaults.
    /// </summary>
    public bool Init(eGUITextType type, string str, Texture tex, Color color, float maxtime, int priority) {
        active = true;
        text.type = type;
        text.str = str;
        text.tex = tex;
        text.color = color;
        text.highlightColor = Color.white;
        this.maxtime = maxtime;
        this.priority = priority;
        switch (text.type) {
            case eGUITextType.Standard:
                break;
            case eGUITextType.UpperMessage:
                text.pos = new Vector2(0.5f, 0.85f);
                text.fontSize = MenuManager.GetFontSize(MenuManager.eFontSize.Normal);
                text.anchor = TextAnchor.UpperCenter;
                break;
            case eGUITextType.MainMessage:
                text.pos = new Vector2(0.5f, 0.5f);
                text.fontSize = MenuManager.GetFontSize(MenuManager.eFontSize.VeryBig);
                text.anchor = TextAnchor.MiddleCenter;
                break;
        }
        // This start time drives both Render's timeline and Update's expiry check.
        timer = GameManager.GetRealtimeTime();
        bQuit = false;
        return true;
    }
    public bool IsActive() {
        return active;
    }
    void Deactivate() {
        active = false;
    }
    public void Quit(float imaxtime) {
        bQuit = true;
        maxtimeQuit = imaxtime;
        timeQuit = GameManager.GetRealtimeTime();
    }

    public void Render() {
        if (!IsActive()) { return; }
        Color color = text.color;
        switch (text.type) {
            case eGUITextType.Standard:
                break;
            case eGUITextType.UpperMessage:
            case eGUITextType.MainMessage:
                // For example, from 0 to 0.07 s alpha rises from 0 to 1, from 0.07 to 0.14 s the
                // color blends toward white, and from 0.14 to 0.34 s it blends back to the base
                // color.
                float time = GameManager.RealtimePassed(timer);

                float alpha = 1.0f;
                if (!bQuit) {
                    // fade in
                    float maxwait = 0.07f;
                    if (time < maxwait) {
                        alpha = time / maxwait;
                    }

                    // highlight
                    float maxhigh = 0.07f;
                    if (time > maxwait && time < maxwait + maxhigh) {
                        color = Color.Lerp(text.color, text.highlightColor, (time - maxwait) / maxhigh);
                    }

                    float maxnormal = 0.2f;
                    if (time > maxwait + maxhigh && time < maxwait + maxhigh + maxnormal) {
                        color = Color.Lerp(text.highlightColor, text.color, (time - maxwait - maxhigh) / maxnormal);
                    }

                    // fade out
                    if (maxtime > 0) {
                        float maxfade = 1.5f;
                        if (time > maxtime - maxfade) {
                            // With maxtime 3, fading starts at 1.5 s, and at 2.25 s alpha is (3 -
                            // 2.25) / 1.5 = 0.5.
                            alpha = (maxtime - time) / maxfade;
                        }
                    }
                } else {
                    // With maxtimeQuit 0.5, alpha is 0.5 at 0.25 s after Quit; the highlight steps
                    // are skipped while quitting.
                    alpha = (maxtimeQuit - GameManager.RealtimePassed(timeQuit)) / maxtimeQuit;
                }
                // Only these two types get a computed alpha, while Standard keeps its given color
                // as is.
                color.a = alpha;
                break;
        }
        // challenge string
        if (priority == -1) { // upper
            // This writes into the stored position, so the move stays for every later frame.
            text.pos.y = 0.6f;
            if (color.a > 0.3f) {
                Vector2 vChallengeY = text.pos;
                // Puts the challenge line half a VeryBig font height plus a small margin below the
                // main text.
                vChallengeY.y -= (MenuManager.GetFontSize(MenuManager.eFontSize.VeryBig) * 0.5f + 0.035f);
                for (int i = 0; i < 1; i++) {
                    string sName = ChallengesManager.GetChallengeString(i);
                    string sValue = " (" + ChallengesManager.GetStatsValue(i).ToString("N0", LanguageManager.GetCurrentCultureInfo()) + ")";
                    GUIContent cName = new GUIContent(sName, MenuManager.sTextureMisc[(ChallengesManager.chgData[i].bAchieved ? 5 : 6)]);
                    GUIContent cValue = new GUIContent(sValue);
                    // The font size is set before CalcSize so the measured widths match the size
                    // that gets drawn.
                    MenuManager.sTextsStyle.fontSize = (int)MenuManager.AbsScreenY(MenuManager.GetFontSize(MenuManager.eFontSize.Small));
                    // The name width also allows for an icon one Small font wide. Shifting the
                    // name left by half the value's width, and the value right by half the name's
                    // width, centers the pair on the main text.
                    float x1 = MenuManager.RelScreenX(MenuManager.sTextsStyle.CalcSize(cName).x) + MenuManager.GetFontSize(MenuManager.eFontSize.Small, true) / MenuManager.ScreenRatio();
                    float x2 = MenuManager.RelScreenX(MenuManager.sTextsStyle.CalcSize(cValue).x);
                    Color color2 = MenuManager.textColorActive;
                    color2.a = color.a;
                    MenuManager.DrawText(vChallengeY - new Vector2(x2 / 2.0f, 0.0f), cName.text, cName.image, MenuManager.GetFontSize(MenuManager.eFontSize.Small), TextAnchor.MiddleCenter, color2, true);
                    color2 = MenuManager.textColorNormal;
                    if (ChallengesManager.chgData[i].bAchieved) {
                        color2 = MenuManager.textColorGreen;
                    }
                    color2.a = color.a;
                    MenuManager.DrawText(vChallengeY + new Vector2(x1 / 2.0f, 0.0f), cValue.text, null, MenuManager.GetFontSize(MenuManager.eFontSize.Small), TextAnchor.MiddleCenter, color2, true);
                    vChallengeY.y -= MenuManager.GetFontSize(MenuManager.eFontSize.Small, true);
                }
            }
        }
        // main part
        MenuManager.DrawText(text.pos, text.str, text.tex, text.fontSize, text.anchor, color, true);
    }

    public void Update() {
        if (!IsActive()) { return; }
        // Either the timed lifetime or the quit fade running out ends the message.
        if ((maxtime > 0 && GameManager.RealtimePassed(timer) > maxtime) ||
            (bQuit && GameManager.RealtimePassed(timeQuit) > maxtimeQuit)) {
            Deactivate();
        }
    }
}
