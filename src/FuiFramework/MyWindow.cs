using FairyGUI;

/// <summary>
/// The window a UI panel opens in: its TUi id and its open animation setting.
/// </summary>
public class MyWindow : Window
{
    public int id;
    public int anima;

    public MyWindow(int id, int anima)
    {
        this.id = id;
        this.anima = anima;
        name = "Window" + id;
    }
}
