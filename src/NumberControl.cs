/*
 * A numeric stepper that binds a text or input field to add, subtract and optional "top" buttons,
 * keeping the value within min and max. Every change goes through SetValue, which clamps the
 * value, writes the text and updates the buttons. onChanged fires only when the value actually
 * changes. Typed input is parsed and passed through the same path.
 */
using FairyGUI;
/// <summary>
/// 数字控制器Text为显示文本物件,btnSub,btnAdd:最小加减按钮,最大值按钮,
/// </summary>
public class NumberControl
{
    private int value;
    private int min;
    /// <summary>
    /// Defaults are min 0, max 100, top 100 and unit 1 until SetRange.
    /// </summary>
    private int max = 100;
    private int top = 100;
    private int unit = 1;

    private GObject text;
    private GButton add;
    private GButton sub;
    private GButton topBtn;
    private System.Action<int> onChanged;

	public NumberControl(GObject text, GButton add, GButton sub, GButton topBtn = null, System.Action<int> onChanged = null)
    {
        this.text = text;
        if (this.text.asTextInput != null)
            this.text.asTextInput.inputTextField.onChanged.Add(TextInput);
        this.add = add;
        this.sub = sub;
        this.topBtn = topBtn;
        this.onChanged = onChanged;
        add.onClick.Add(OnAdd);
        sub.onClick.Add(OnSub);
        if (topBtn != null)
            topBtn.onClick.Add(OnTop);
        // value is already 0 here, so this takes the unchanged path and only fills an input field.
        SetValue(0);
    }

    public void SetRange(int min, int max, int top, int unit = 1)
    {
        this.min = min;
        this.max = max;
        this.top = top;
        this.unit = unit;
        SetValue(this.value);
        // Called explicitly because SetValue skips the button update when the clamped value does
        // not change.
        CheckBunEnable();
    }

    public int GetMin()
    {
        return min;

    }

    public int GetMax()
    {
        return max;
    }

    public int ChangeToRange(int value)
    {
        if (value > max)
            value = max;
        if (value < min)
            value = min;
        return value;
    }

    private void CheckBunEnable()
    {
        var a = value < max;
        var b = value > min;
        // At a bound the button becomes untouchable and grayed.
        add.touchable = a;
        add.grayed = !a;
        sub.touchable = b;
        sub.grayed = !b;
    }

    public void SetValue(int value)
    {
		var temp = this.value;
		value = ChangeToRange(value);
        // An unchanged value rewrites the input text, so typed text is replaced. Example: max 100
        // with the value at 100; typing 250 clamps to 100, and the field is reset to "100".
        if (temp == value)
        {
            if (text.asTextInput != null)
                text.asTextInput.inputTextField.text = this.value.ToString(); 
            return;
        }
        this.value = value;
        
        if (text.asTextInput != null)
            text.asTextInput.inputTextField.text = this.value.ToString(); 
        else if (text.asTextField != null)
            text.text = this.value.ToString(); 
        CheckBunEnable();
        onChanged?.Invoke(value);
    }

    public int GetValue()
    {
        return value;
    }

    private void OnAdd()
    {
        SetValue(value + unit);
    }

    private void OnSub()
    {
        SetValue(value - unit);
    }

    private void OnTop()
    {
        // top is clamped too, so a top above max lands on max.
        SetValue(top);
    }

    private void TextInput(EventContext context)
    {
        string str = (context.sender as InputTextField).text;
        var value = 0;
        // Unparsable or empty text leaves 0, which SetValue then clamps to min.
        int.TryParse(str, out value);
        SetValue(value);
    }
}
