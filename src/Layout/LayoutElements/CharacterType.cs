/*
 * Enumerates two character types, ConfigID and OwnerID, numbered zero and one.
 */
namespace Layout.LayoutElements
{
    public enum CharacterType
    {
        /// <summary>
        /// Being zero, ConfigID is the default value of this enum.
        /// </summary>
        ConfigID,
        OwnerID
    }
}
