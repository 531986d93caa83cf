/// <summary>
/// Kinds that ObjectPool keeps apart: cars, road pieces, pick-ups.
/// </summary>
public enum ObjectType
{
    Car,
    Road,
    Props
}
