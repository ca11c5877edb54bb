/// <summary>
/// Sample table of the database plugin, read and written by the DataService helpers.
/// </summary>
public class Person
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public int Age { get; set; }
    public int state { get; set; }
}
