/// <summary>
/// Eight camera modes valued 0 to 7; UNKNOWN shares NONE's value, 7.
/// </summary>
public enum CameraModes
{
    BEAUTIFUL_BASE = 0,
    BEAUTIFUL_NEAR = 1,
    BEAUTIFUL_EXTENDED = 2,
    HORIZONTAL = 3,
    HORIZONTAL_NEAR = 4,
    VERTICAL = 5,
    SHAKE = 6,
    NONE = 7,
    UNKNOWN = NONE
}
