/*
 * List item whose UpdateData ignores its data, so binding it changes nothing.
 */
using SoltaDor;

public class Taskmap : UIListItem
{
    public override void UpdateData(object data)
    {
    }
}
