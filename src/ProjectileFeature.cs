/*
 * Base for per-projectile behaviours selected by Feature. CreatePram makes a feature's parameter
 * object, whose Writer and Read write it to and read it from the network. Create builds the
 * matching feature around such a parameter object. Start, Update and OnHit take the projectile and
 * do nothing here, so subclasses can override them.
 */
using Mirror;
using TrueSync;

/// <summary>
/// 投射物特性（穿透、贴地…），参数随投射物数据同步给客户端
/// </summary>
public class ProjectileFeature
{
    public enum Feature
    {
        Pierce = 1,
        Ground = 2,
    }

    public class Pram
    {
        public virtual void Writer(NetworkWriter writer)
        {
        }

        public virtual void Read(NetworkReader reader)
        {
        }
    }

    private readonly Pram m_pram;

    public ProjectileFeature(Pram pram)
    {
        m_pram = pram;
    }

    public static Pram CreatePram(Feature feature)
    {
        switch (feature)
        {
            case Feature.Pierce: return new PierceFeature.PiercePram();
            case Feature.Ground: return new GroundFeature.GroundPram();
            // Any unlisted feature value yields null, so callers must check the result.
            default: return null;
        }
    }

    public static ProjectileFeature Create(Feature feature, Pram pram)
    {
        switch (feature)
        {
            case Feature.Pierce: return new PierceFeature(pram);
            case Feature.Ground: return new GroundFeature(pram);
            default: return null;
        }
    }

    /// <summary>
    /// Returns null when no parameter was stored or it is of another Pram type.
    /// </summary>
    protected T GetPram<T>() where T : Pram => m_pram as T;

    public virtual void Start(BaseProjectile projectile)
    {
    }

    public virtual void Update(BaseProjectile projectile)
    {
    }

    /// <summary>
    /// 命中时由特性决定是否继续飞行
    /// </summary>
    public virtual void OnHit(BaseProjectile projectile, TSHit tsHit)
    {
    }
}
