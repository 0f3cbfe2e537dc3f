/// <summary>
/// Enum tags whose values are named lucratorPret, casaNr and lucratorNr.
/// </summary>
public enum InfoType { lucratorPret, casaNr, lucratorNr}
