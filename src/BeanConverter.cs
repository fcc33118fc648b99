/*
 * Extension methods that convert between Unity vectors and the network Vec3/Vec4 beans in fixed
 * point. Positions and Euler angles are scaled by 100, directions and quaternion parts by 20000,
 * and outgoing values are truncated to short.
 */
using UnityEngine;
using com.syvanex.gclient;


internal static class BeanConverter
{
	public static Vector3 toVector3(this Vec3 bean)
	{
		return new Vector3(bean.x / 100f, bean.y / 100f, bean.z / 100f);
	}
	
	public static Quaternion toQuatenion(this Vec4 bean)
	{
		return new Quaternion(bean.x / 20000f, bean.y / 20000f, bean.z / 20000f, bean.w / 20000f);
	}
	
	public static Quaternion toEuler(this Vec4 bean)
	{
		return Quaternion.Euler(bean.x / 100f, bean.y / 100f, bean.z / 100f);
	}
	
	public static Vec3 toBean(this Vector3 vec3)
	{
		// The cast truncates toward zero, e.g. 1.239 becomes 123; positions beyond about ±327.67
		// units do not fit a short.
		return new Vec3((short) (vec3.x*100f), (short) (vec3.y*100f), (short) (vec3.z*100f));
	}
	
	public static Vec3 toDirBean(this Vector3 vec3)
	{
		return new Vec3((short) (vec3.x*20000f), (short) (vec3.y*20000f), (short) (vec3.z*20000f));
	}
	
	public static Vector3 toDirVector3(this Vec3 bean)
	{
		return new Vector3(bean.x / 20000f, bean.y / 20000f, bean.z / 20000f);
	}

	public static Vec4 toBean(this Quaternion quat)
	{
		// The Vec4 constructor receives w first, then x, y and z.
		return new Vec4((short) (20000f*quat.w),(short) (20000f*quat.x),(short) (20000f*quat.y),(short) (20000f*quat.z));
	}

    public static Vector2 toVector2(this Vector3 vec3)
    {
        return new Vector2(vec3.x, vec3.y);
    }
}
