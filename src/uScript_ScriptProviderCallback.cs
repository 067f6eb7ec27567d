/// <summary>
/// uScript logic node that looks up a System.Action by integer ID in the shared provider storage
/// and invokes it when it is present and non-null. By default it then removes the entry, so each ID
/// fires once; an unknown ID does nothing.
/// </summary>
[FriendlyName("Script Provider Callback")]
[NodePath("Castle/Script Provider")]
public class uScript_ScriptProviderCallback : uScriptLogic
{
    public uScript_ScriptProviderCallback()
    {
    }

    [FriendlyName("In")]
    public void In(
            [FriendlyName("Callback ID")]
            int callbackId,
            [FriendlyName("Auto clear after executing")]
            [DefaultValue(true)]
            bool clearAfterExecuting)
    {
        System.Action callback;
        if (Unity.Components.UScriptProvider.DelegatesStorage.TryToGet(callbackId, out callback))
        {
            if (callback != null)
            {
                callback();
            }

            if (clearAfterExecuting)
            {
                // Removal comes after the call, so if the callback throws, its entry stays stored.
                Unity.Components.UScriptProvider.DelegatesStorage.TryToRemove(callbackId);
            }
        }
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
