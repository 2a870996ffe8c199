public static class ObjectExtensions
{
    // Unity's == treats a destroyed object as null.
    public static bool IsNull(this UnityEngine.Object obj)
    {
        return obj == null;
    }
}
