/*
 * Moves the player to the finger or mouse position in world space and lets the game controller
 * tint its sprite and particle trail. A touch snaps the player straight to the point, while a held
 * left mouse button eases it toward the cursor.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float lerpSpeed;
    [SerializeField]
    private ParticleSystem particleTrail;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Debug.Log("TOUCH!");
            Touch touch = Input.GetTouch(0);
            Vector3 _target = Camera.main.ScreenToWorldPoint(touch.position);
            // Z is zeroed so the object stays on the 2D plane instead of taking the camera's
            // depth.
            _target.z = 0;
            this.transform.position = _target;
        }
        
        if (Input.GetMouseButton(0))
        {
            Vector3 _target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            _target.z = 0;

            // With lerpSpeed 5 and a deltaTime of 0.02, the step is 0.1 of the remaining distance,
            // so the motion slows as it nears the cursor.
            this.transform.position = Vector3.Lerp(this.transform.position, _target, lerpSpeed * Time.deltaTime);
        }
    }

    public void SetColor(Color _color)
    {
        this.GetComponent<SpriteRenderer>().color = _color;

        var _trailMain = particleTrail.main;
        // Only particles emitted after this call take the new start color.
        _trailMain.startColor = _color;
    }
}
