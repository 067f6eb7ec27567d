/*
 * Parser state contract: a state holds a StateContext, is entered and left, and is fed one
 * character per Update call.
 */
namespace FlashView.Utils.FormatParser
{
    internal interface IState
    {
        StateContext Context { get; set; }
        void Enter();
        void Leave();
        void Update( char ch );
    }
}
