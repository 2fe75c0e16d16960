/*
 * One store product of the settings file; ReadXML.productIds holds them in the order the game
 * indexes them.
 */
public class ProductIdEntry
{
    public string id;
}
