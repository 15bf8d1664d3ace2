// Stand-in for the game's server data, which can't be had here: the common data that the game
// reads, as plain fields. The discount answers true (the server offers it); tests may set it.
public class ServerDataHandler
{
    public class DiscountData { public bool isAvailable = true; }
    public class CommonDataSet { public DiscountData Discount = new DiscountData(); }

    public static readonly ServerDataHandler Instance = new ServerDataHandler();
    public CommonDataSet CommonData = new CommonDataSet();
}
