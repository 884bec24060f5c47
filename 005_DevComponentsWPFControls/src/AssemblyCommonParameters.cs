/// <summary>
/// Holds one internal constant: the product version string, shared within this assembly.
/// </summary>
internal class AssemblyCommonParameters
{
    internal const string PRODUCT_VERSION = "12.45.20184.0";
}
