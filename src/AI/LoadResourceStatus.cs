/// <summary>
/// How an asset load ended.
/// </summary>
public enum LoadResourceStatus
{
    Success = 0,
    NotExist = 1,
    NotReady = 2,
    AssetError = 3,
}
