using UnityEngine;

public class Rotation_3D : MonoBehaviour
{
    Movement_3D inputMovement;

    [SerializeField]
    float radians;
    [SerializeField]
    float angle;
    [SerializeField]
    GameObject rotationLookAt;
    [SerializeField]
    GameObject rotationTarget;
    // Start is called before the first frame update
    void Start()
    {
        inputMovement = GetComponent<Movement_3D>();
    }

    // Update is called once per frame
    void Update()
    {

        float inputX = inputMovement.getInputX();
        float inputZ = inputMovement.getInputZ();

        {
            // The look-at helper is put at the raw input direction, so with no input it sits at
            // the origin and the target looks at its own parent point.
            rotationLookAt.transform.localPosition = new Vector3(inputX ,0,inputZ);
            rotationTarget.transform.LookAt(rotationLookAt.transform);
        }

    }
}
