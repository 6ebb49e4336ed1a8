/*
 * Moves this object to the target's position plus fixed offsets. It can also mirror its x scale to
 * follow the sign of the target's x scale. It destroys itself once the target is gone.
 */
using UnityEngine;

public class follow : MonoBehaviour {
	public GameObject target;
	public float offsetX;
	public float offsetY;
	public float offsetZ;
	public bool scaleFollow;
	public bool once;

	public float timer;

	private float zhengX;
	private float fanX;
	bool isOne = true;



	void Start ()
	{
		// Keeps the starting x scale and its negation, so mirroring always flips between the same
		// two values.
		zhengX = transform.localScale.x;
		fanX = transform.localScale.x * (-1);
	}

	void Update ()
	{
		// With timer 0, it follows every frame, or only once when once is set. With a positive
		// timer it follows until the timer runs out. If timer drops below 0, for example 0.05
		// minus a 0.1 frame, following stops.
		if(target && !once && timer == 0)
		{
			targetFollow();
		}

		if(target && once)
		{
			if (isOne && timer == 0)
				targetFollow();
		}

		if (target && timer > 0)
		{
			targetFollow();
		}

		if (!target)
		{
			Destroy(this.gameObject);
		}
	}

	void targetFollow()
	{
		transform.position = new Vector3(target.transform.position.x + offsetX,
			target.transform.position.y + offsetY, target.transform.position.z + offsetZ);

		if (scaleFollow)
		{
			// An x scale of exactly 0 leaves this object's scale unchanged.
			if (target.transform.localScale.x > 0)
			{
				transform.localScale = new Vector3(zhengX, transform.localScale.y, transform.localScale.z);
			}
			if (target.transform.localScale.x < 0)
			{
				transform.localScale = new Vector3(fanX, transform.localScale.y, transform.localScale.z);
			}
		}

		isOne = false;

		if (timer > 0)
			timer -= Time.deltaTime;
	}
}
