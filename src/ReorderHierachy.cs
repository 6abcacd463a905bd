/*
 * Moves this object's transform among its siblings, either by a step or to either end, which
 * changes the draw order in UI hierarchies.
 */
using UnityEngine;

public class ReorderHierachy : MonoBehaviour
{

    public void MoveUp(int i)
    {
        // A higher index comes later among the siblings. From index 2, MoveUp(1) gives index 3.
        gameObject.transform.SetSiblingIndex(gameObject.transform.GetSiblingIndex() + i);
    }

    public void MoveDown(int i)
    {
        gameObject.transform.SetSiblingIndex(gameObject.transform.GetSiblingIndex() - i);
    }

    public void SetAsFirstSibling()
    {
        gameObject.transform.SetAsFirstSibling();
    }

    public void SetAsLastSibling()
    {
        gameObject.transform.SetAsLastSibling();
    }
}
