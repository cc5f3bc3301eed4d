using JalveDex;

namespace GHGameKit
{
    /// <summary>
    /// The skill entities the entity loader shows: the jumping lightning chain and the fan chain.
    /// </summary>
    public static class ResEntityLoaderSkill
    {
        public static LightningChain ShowLightningChain(this ResEntityLoader loader, LightningChainData data)
        {
            return (LightningChain)loader.ShowEntity(data.Id, typeof(LightningChain), data);
        }

        public static LightningChainGandian ShowLightningChain(this ResEntityLoader loader, LightningChainGandianData data)
        {
            return (LightningChainGandian)loader.ShowEntity(data.Id, typeof(LightningChainGandian), data);
        }
    }
}
