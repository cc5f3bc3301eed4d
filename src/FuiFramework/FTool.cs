/*
 * Looks up a named child of a FairyGUI component as the requested type and can attach a handler.
 * The typed getters all go through one generic lookup, while transitions and controllers use their
 * own lookup calls.
 */
using FairyGUI;

/// <summary>
/// Finds a named child of a component as the kind asked for; logs when it is missing.
/// </summary>
public class FTool
{
    static T Get<T>(GComponent view, string name, bool isShowError) where T : GObject
    {
        // The as-cast means a child that exists but is of another kind comes back null and is
        // logged like a missing one.
        var obj = view.GetChild(name) as T;
        if (obj == null && isShowError)
        {
            // Only logged when isShowError is true; otherwise null comes back silently, so callers
            // passing false must check for null.
            Loger.Error("FTool " + view.name + " has no " + typeof(T).Name + " " + name);
        }
        return obj;
    }

    public static GButton GetGButton(GComponent view, string s, EventCallback0 onClick, bool isShowError)
    {
        var btn = Get<GButton>(view, s, isShowError);
        // The handler is attached only when the button was found; a null onClick just returns the
        // button.
        if (btn != null && onClick != null) btn.onClick.Add(onClick);
        return btn;
    }

    /// <summary>
    /// Same as above for handlers that take the event context.
    /// </summary>
    public static GButton GetGButton(GComponent view, string s, EventCallback1 onClick, bool isShowError)
    {
        var btn = Get<GButton>(view, s, isShowError);
        if (btn != null && onClick != null) btn.onClick.Add(onClick);
        return btn;
    }

    public static GSlider GetGSlider(GComponent view, string s, bool isShowError) => Get<GSlider>(view, s, isShowError);

    public static GTextField GetGTextField(GComponent view, string s, string defStr, bool isShowError)
    {
        var text = Get<GTextField>(view, s, isShowError);
        // defStr is written to the field right away whenever the field exists.
        if (text != null) text.text = defStr;
        return text;
    }

    public static GTextField GetGTextField(GComponent view, string s, bool isShowError) => Get<GTextField>(view, s, isShowError);
    public static GRichTextField GetGRichText(GComponent view, string s, bool isShowError) => Get<GRichTextField>(view, s, isShowError);
    public static GTextInput GetGTextInput(GComponent view, string s, bool isShowError) => Get<GTextInput>(view, s, isShowError);
    public static GProgressBar GetGProgress(GComponent view, string s, bool isShowError) => Get<GProgressBar>(view, s, isShowError);
    public static GList GetGList(GComponent view, string s, bool isShowError) => Get<GList>(view, s, isShowError);
    public static GLoader GetGLoader(GComponent view, string s, bool isShowError) => Get<GLoader>(view, s, isShowError);
    public static GComponent GetGCom(GComponent view, string s, bool isShowError) => Get<GComponent>(view, s, isShowError);
    public static GImage GetGImage(GComponent view, string s, bool isShowError) => Get<GImage>(view, s, isShowError);
    public static GObject GetGObject(GComponent view, string s, bool isShowError) => Get<GObject>(view, s, isShowError);
    public static GLabel GetGLabel(GComponent view, string s, bool isShowError) => Get<GLabel>(view, s, isShowError);
    public static GGroup GetGGroup(GComponent view, string s, bool isShowError) => Get<GGroup>(view, s, isShowError);
    public static GGraph GetGGraph(GComponent view, string s, bool isShowError) => Get<GGraph>(view, s, isShowError);

    /// <summary>
    /// Transitions and controllers are not children, so they are looked up by name with their own
    /// FairyGUI calls and logged under their kind.
    /// </summary>
    public static Transition GetGTransition(GComponent view, string s, bool isShowError)
    {
        var t = view.GetTransition(s);
        if (t == null && isShowError) Loger.Error("FTool " + view.name + " has no Transition " + s);
        return t;
    }

    public static Controller GetGController(GComponent view, string s, EventCallback0 onChanged, bool isShowError)
    {
        var c = view.GetController(s);
        if (c == null && isShowError) Loger.Error("FTool " + view.name + " has no Controller " + s);
        // onChanged runs when the controller's selected page changes; it is added only to a
        // controller that was found.
        if (c != null && onChanged != null) c.onChanged.Add(onChanged);
        return c;
    }
}
