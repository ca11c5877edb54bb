/// <summary>
/// One power of an outfit: the power's name and the topic it works on.
/// </summary>
public class Niroo
{
    public string nirooName;
    public string mozuName;
}
