/// <summary>
/// Message box button sets; Ok is an alias of Cancel, and both have value 0.
/// </summary>
public enum MessageBoxButtons
{
    Cancel,
    YesNo,
    CancelOk,
    Exit,
    Ok = Cancel
}
