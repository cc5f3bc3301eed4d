namespace JalveDex.Buff
{
    /// <summary>
    /// Changes a skill launcher's projectile: parameter 0 the launcher, 1 the projectile used instead.
    /// </summary>
    public class ChangeSkillLauncherBulletBuff : StateEntryBuff
    {
        protected override int State => StateType.ChangeSkillLauncherBullet;
    }
}
