namespace ViewModel
{
    public class TooltipResolver
    {
    }
}
