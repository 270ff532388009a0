using UnityEngine;

public class BloomAnimation : MonoBehaviour
{
	public float m_fSpeed = 2.0f;
	public Vector3 m_vRotationVector;

	// Use this for initialization
	private void Start()
	{
	
	}
	
	// Update is called once per frame
	private void Update ()
	{
		// m_fSpeed is degrees per second about m_vRotationVector in local space, so 2 gives a slow
		// 2 degrees per second.
		transform.Rotate(m_vRotationVector, Time.deltaTime * m_fSpeed, Space.Self);
	}
}
