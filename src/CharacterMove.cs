using UnityEngine;

/// <summary>
/// Moves toward Target1 while counter is 1 and toward Target2 while it is 2. Any other value stops
/// it.
/// </summary>
public class CharacterMove : MonoBehaviour {

	public Transform Target1;
	public Transform Target2;
	public float speed;
	public int counter;
	private Transform _me;
	
	void Start () {
        counter = 1;
        if (!_me)
            _me = transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (counter == 1)
        {
            // Step is speed times frame time, e.g. speed 2 at 0.02 s gives 0.04 units. MoveTowards
            // never passes the target.
            float step1 = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, Target1.position, step1);

            // At the target the look vector is zero, so the heading is kept.
            if (_me.position != Target1.position)
                _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target1.position - _me.position), Time.deltaTime * 9.0f);
            // Only the yaw is kept, so the character stays upright.
            _me.eulerAngles = new Vector3(0.0f, _me.eulerAngles.y, 0.0f);

        }

       else if (counter == 2)
        {
          
            float step2 = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, Target2.position, step2);

            // At the target the look vector is zero, so the heading is kept.
            if (_me.position != Target2.position)
                _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target2.position - _me.position), Time.deltaTime * 9.0f);
            _me.eulerAngles = new Vector3(0.0f, _me.eulerAngles.y, 0.0f);

		}
	}
}
