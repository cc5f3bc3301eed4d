/// <summary>
/// Base class for the fight action effects, holding one target data field.
/// </summary>
public class FightActionEffectBase
{
    public JalveDex.TargetableObjectData m_pTagData;

    public FightActionEffectBase()
    {
    }
}
