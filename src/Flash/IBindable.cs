/*
 * Contract for objects that carry a ControlNode, an IsTakenFromParent flag and a
 * ConstraintAttribute array, all readable and writable.
 */
namespace Flash
{
    public interface IBindable
    {
        ControlNode ControlNode
        {
            get;
            set;
        }
        bool IsTakenFromParent
        {
            get;
            set;
        }
        ConstraintAttribute[] Constraints
        {
            get;
            set;
        }

    }
}
