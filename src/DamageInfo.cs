/*
 * Carries one hit's amount, flags, knockback, stun and direction to receivers such as
 * CZombie.on_damage, which reads only damage.
 */
using UnityEngine;

public class DamageInfo
{
	public double damage;
	public bool is_critical;
	public bool is_headshot;
	public bool is_splash;
	public int knockback;
	public int stun;
	public Vector3 direction;

	public DamageInfo(double damage, bool is_critical, bool is_headshot, bool is_splash, int knockback, int stun, Vector3 direction)
	{
		this.damage = damage;
		this.is_critical = is_critical;
		this.is_headshot = is_headshot;
		this.is_splash = is_splash;
		this.knockback = knockback;
		this.stun = stun;
		this.direction = direction;
	}
}
