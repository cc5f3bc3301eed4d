/*
 * Binds a FairyGUI slider to plus and minus buttons and reports its value as an int to one
 * callback. The constructor subscribes to the slider's change event and both buttons' clicks. The
 * buttons move the value by the step from SetRange and clamp it to the slider's bounds. The value
 * setter and each button move also invoke the callback.
 */
using FairyGUI;
using UnityEngine;

public class SliderControl
{

    GSlider slider;
    GButton add;
    GButton sub;
    /// <summary>
    /// Stays 0 until SetRange is called, so before then the buttons leave the value unchanged but
    /// still fire the callback.
    /// </summary>
    int step = 0;

    System.Action<int> changed;

    public SliderControl(GSlider slider, GButton add, GButton sub, System.Action<int> changed)
    {
        this.slider = slider;
        this.add = add;
        this.sub = sub;
        this.changed = changed;
        this.slider.onChanged.Add(OnChanged);
        this.add.onClick.Add(OnAdd);
        this.sub.onClick.Add(OnSub);
    }

    public void SetRange(int min, int max, int step)
    {
        slider.min = min;
        slider.max = max;
        this.step = step;

        if (this.slider.value < min)
        {
            this.slider.value = min;
        }
        if (this.slider.value > max)
        {
            this.slider.value = max;
        }
    }

    public int value
    {
        get
        {
            // The cast truncates toward zero, so 2.7 reads as 2.
            return (int)this.slider.value;
        }
        set
        {
            this.slider.value = value;
            OnChanged();
        }
    }

    public GSlider GetSlider()
    {
        return slider;
    }

    void OnChanged()
    {
        if (changed == null)
            return;
        changed((int)slider.value);
    }

    void OnAdd()
    {
        // Example: min 0, max 10, step 3, value 9: adding gives 12, which is clamped to 10, and
        // the callback receives 10; a second click returns at this check.
        if (slider.value == slider.max)
            return;
        slider.value += step;
        if (slider.value >= slider.max)
            slider.value = slider.max;
        OnChanged();
    }

    void OnSub()
    {
        if (slider.value == slider.min)
            return;
        slider.value -= step;
        if (slider.value <= slider.min)
            slider.value = slider.min;
        OnChanged();
    }

}
