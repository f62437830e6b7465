/*
 * Declares one method for instantiating a GameObject at a given position and rotation, with a
 * record flag.
 */
using UnityEngine;

public interface IInstantiationHandler
{
  GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, bool record);
}
