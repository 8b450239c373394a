/*
 * Copies the sorting layer name and order onto this object's MeshRenderer when the component is
 * enabled and whenever its values change, in the editor as well.
 */
using UnityEngine;
[ExecuteInEditMode]
public class SortingLayerExposer : MonoBehaviour
{
    [SerializeField]
    string SortingLayerName = "UI";  // Name of the sorting layer

    [SerializeField]
    int SortingOrder = 2;

    public void OnValidate()
    {
        apply();
    }

    public void OnEnable()
    {
        apply();
    }

    private void apply()
    {
        MeshRenderer renderer = this.gameObject.GetComponent<MeshRenderer>();
        renderer.sortingLayerName = SortingLayerName;
        renderer.sortingOrder = SortingOrder;
    }
}
