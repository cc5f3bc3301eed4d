/// <summary>What the lobby's weapon view is asked to show.</summary>
public class ShowWeaponData
{
    public bool m_bShow;
}
