/*
 * List item whose UpdateData ignores its data, so binding it changes nothing.
 */
using UnityEngine;
using SoltaDor;

public class TaskAward : UIListItem
{
    public override void UpdateData(object data)
    {
    }
}
