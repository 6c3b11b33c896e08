/// <summary>
/// The last tutorial words, shown when the first upgrade is bought; they behave as FirstWordSript2.
/// </summary>
public class FirstWordSript3 : FirstWordSript2 {
}
