/// <summary>
/// Worker types; seller, the only one, has the value 0.
/// </summary>
public enum ETypesOfWorkers
{
    seller = 0
}
