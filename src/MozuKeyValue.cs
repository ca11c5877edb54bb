/// <summary>
/// A topic letter and its share of the topic counts, for sorting the least shown topics first.
/// </summary>
public class MozuKeyValue
{
    public string KeyName;
    public float darsad;
}
