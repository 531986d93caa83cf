/// <summary>
/// Returns the text at the Languages value's number, so the array's order must match the enum.
/// </summary>
public class GameLanguage
{
    private static string[] texts = { "Score", "Purchase successful!", "Not enough gold!", "This car is locked!" };

    public static string GetText(Languages languages)
    {
        return texts[(int)languages];
    }
}
