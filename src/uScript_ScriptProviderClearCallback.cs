/// <summary>
/// uScript logic node that removes the callback stored under an ID in the shared provider storage
/// without invoking it; Out is always true.
/// </summary>
[FriendlyName("Script Provider Clear Callback")]
[NodePath("Castle/Script Provider")]
public class uScript_ScriptProviderClearCallback : uScriptLogic
{
    public uScript_ScriptProviderClearCallback()
    {
    }

    [FriendlyName("In")]
    public void In(
            [FriendlyName("Callback ID")]
            int callbackId)
    {
        Unity.Components.UScriptProvider.DelegatesStorage.TryToRemove(callbackId);
    }

    [FriendlyName("Out")]
    public bool Out
    {
        get
        {
            return true;
        }
    }
}
