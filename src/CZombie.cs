/*
 * A NavMesh zombie that registers with the spawn manager on Awake, stands still for knockdown_time
 * when knocked down (Update restores its speed), and removes and destroys itself at zero hp.
 */
using UnityEngine;
using UnityEngine.AI;

public class CZombie : MonoBehaviour
{
	public NavMeshAgent agent;

	public double hp = 100;

	/// <summary>
	/// A knocked down zombie stands still this long.
	/// </summary>
	[SerializeField]
	private float knockdown_time = 1.0f;

	float knockdown_end_time;
	float speed_before_knockdown;
	bool is_knockdown;

	void Awake()
	{
		this.agent = this.GetComponent<NavMeshAgent>();
		if (this.agent == null)
			this.agent = this.gameObject.AddComponent<NavMeshAgent>();

		CGameManager.Instance.spawn_manager.add(this);
	}

	void Update()
	{
		if (this.is_knockdown && Time.time >= this.knockdown_end_time)
		{
			this.is_knockdown = false;
			this.agent.speed = this.speed_before_knockdown;
		}
	}

	public void on_knockdown()
	{
		// Only the first knockdown saves the speed, so a repeated one while down cannot save 0; it
		// only pushes the end time later.
		if (!this.is_knockdown)
			this.speed_before_knockdown = this.agent.speed;

		this.is_knockdown = true;
		this.knockdown_end_time = Time.time + this.knockdown_time;
		this.agent.speed = 0f;
	}

	public void on_damage(DamageInfo info)
	{
		// Hits on a dead zombie are ignored, so removal runs once.
		if (this.hp <= 0)
			return;

		this.hp -= info.damage;
		if (this.hp <= 0)
		{
			this.hp = 0;
			CGameManager.Instance.spawn_manager.remove(this);
			GameObject.Destroy(this.gameObject);
		}
	}
}
