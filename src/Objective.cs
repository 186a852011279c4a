using System.Collections.Generic;
using UnityEngine;

public class Objective : MonoBehaviour
{
    protected bool complete = false;
    public List<int> incompleteList = new List<int>();
    public List<int> completeList = new List<int>();
    /// <summary>
    /// Marks this objective done and moves its instance ID from the incomplete to the complete
    /// list, but only if it was registered.
    /// </summary>
    public virtual void Complete()
    {
        complete = true;
        CompleteObjective(gameObject.GetInstanceID());
    }

    public bool Completed()
    {
        return complete;
    }

    //Keeps track of all objectives in the level
    public void AddObjective(int obj_id)
    {
        incompleteList.Add(obj_id);
    }

    //Removes a certain objective from the list
    public void RemoveObjective(int obj_id)
    {
        // Find returns 0 when nothing matches, so the Contains check below decides whether
        // anything is removed.
        int tar_id = incompleteList.Find(x => x == obj_id);

        if (!incompleteList.Contains(obj_id))
        {
            return;
        }

        incompleteList.Remove(tar_id);
    }

    //Completes a certain objective in the list
    public void CompleteObjective(int obj_id)
    {
        // Unregistered IDs are ignored, so an ID moves to the complete list at most once per
        // registration.
        int tar_id = incompleteList.Find(x => x == obj_id);

        if (!incompleteList.Contains(obj_id))
        {
            return;
        }

        //Move to the complete list
        completeList.Add(tar_id);
        incompleteList.Remove(tar_id);
    }

    /// <summary>
    /// Reverse of CompleteObjective; IDs that are not in the complete list are ignored.
    /// </summary>
    public void DecompleteObjective(int obj_id)
    {
        int tar_id = completeList.Find(x => x == obj_id);

        if (!completeList.Contains(obj_id))
        {
            return;
        }

        //Move back to the incomplete list
        incompleteList.Add(tar_id);
        completeList.Remove(tar_id);
    }
}
