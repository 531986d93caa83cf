/// <summary>
/// Fixed maxima for car speed, acceleration, sideways speed and N2O.
/// </summary>
public class GameSetting
{
    public const float car_maxMoveSpeed = 60;
    public const float car_maxAccel = 20;
    public const float car_maxShiftSpeed = 20;
    public const float car_maxN2O = 150;
}
