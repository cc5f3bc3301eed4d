/// <summary>
/// Forces match only when both are equal and the first casts to an int below 2. IsUserFriend tests
/// one force against Force0.
/// </summary>
public static class Force
{
    public static bool GetForce(ForceType nForce1, ForceType nForce2)
    {
        if ((int)nForce1 >= 2)
            return false;

        return (nForce1 == nForce2);
    }

    public static bool IsUserFriend(ForceType nForce1)
    {
        return Force.GetForce(nForce1, ForceType.Force0);
    }
}
