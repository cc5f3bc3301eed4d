namespace JalveDex
{
    /// <summary>The client view a partner's data is shown in (none on the server).</summary>
    public interface IPartnerBase
    {
    }
}
