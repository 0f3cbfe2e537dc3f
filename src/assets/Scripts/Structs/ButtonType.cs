/// <summary>
/// Byte-sized tags for button actions; sellHouse is 0, and each later name counts up from it.
/// </summary>
public enum ButtonType : byte 
{
    sellHouse=0, buySeller, buyWorker, buyWorkerAll, facebook, buyHouse, buyUpgrade, doStock, sellStock, buyHire, stop_dealers, banker, saveb, achivment, infoHouse, infoUpgrade, infoHire, settings, profileLoadSelect, profileSaveSelect
}
