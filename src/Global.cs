/*
 * Static helpers for percentage dice rolls, integer percentages and conversion between Euler
 * angles in degrees and quaternions. ToQ builds a quaternion from yaw, pitch and roll, and FromQ2
 * turns one back into degrees, each wrapped by NormalizeAngle into the 0 to 360 range.
 */
using UnityEngine;

public class Global
{
    public static float SCREEN_WIDTH = 1280.0f;
    public static float SCREEN_HEIGHT = 720.0f;

    public enum SPOT_TYPE
    {
        StartPoint = 0,
        NpcSpotP = 1,
        DropItem = 3,
        Count = 4
    }

    public enum DROPITEM_TYPE
    {
        GameMoney = 0,
    }

    /// <summary>
    /// The int overload of Random.Range excludes its maximum, so the roll is 1 to 99; persent 50
    /// succeeds on 50 of 99 rolls, 99 or more always succeeds, and 0 or less never does.
    /// </summary>
    public static bool GetRandom(int persent)
    {
        return persent >= UnityEngine.Random.Range(1, 100);
    }

    public static int GetRandom()
    {
        // Returns 1 to 99; 100 is never produced.
        return UnityEngine.Random.Range(1, 100);
    }

    public static int GetPercentToValue(int max, int per)
    {
        // Integer math truncates, e.g. max 7, per 50 gives 350 / 100 = 3; the product is formed
        // first, so a large max times per can overflow int.
        return (max * per) / 100;
    }
    public static Quaternion ToQ(Vector3 v)
    {
        // Passes v.y as yaw, v.x as pitch and v.z as roll.
        return ToQ(v.y, v.x, v.z);
    }
    public static Quaternion ToQ(float yaw, float pitch, float roll)
    {
        yaw *= Mathf.Deg2Rad;
        pitch *= Mathf.Deg2Rad;
        roll *= Mathf.Deg2Rad;
        float halfRoll = roll * 0.5f;
        float sinRoll = Mathf.Sin(halfRoll);
        float cosRoll = Mathf.Cos(halfRoll);
        float halfPitch = pitch * 0.5f;
        float sinPitch = Mathf.Sin(halfPitch);
        float cosPitch = Mathf.Cos(halfPitch);
        float halfYaw = yaw * 0.5f;
        float sinYaw = Mathf.Sin(halfYaw);
        float cosYaw = Mathf.Cos(halfYaw);
        Quaternion quaternion;
        // Example: yaw 90, pitch 0, roll 0 gives w = cos 45 ≈ 0.707, y = sin 45 ≈ 0.707, x = z =
        // 0.
        quaternion.w = (cosYaw * cosPitch) * cosRoll + (sinYaw * sinPitch) * sinRoll;
        quaternion.x = (cosYaw * sinPitch) * cosRoll + (sinYaw * cosPitch) * sinRoll;
        quaternion.y = (sinYaw * cosPitch) * cosRoll - (cosYaw * sinPitch) * sinRoll;
        quaternion.z = (cosYaw * cosPitch) * sinRoll - (sinYaw * sinPitch) * cosRoll;
        return quaternion;
    }
    public static Vector3 FromQ2(Quaternion q1)
    {
        float sqw = q1.w * q1.w;
        float sqx = q1.x * q1.x;
        float sqy = q1.y * q1.y;
        float sqz = q1.z * q1.z;
        // Squared length, so the pole tests below scale with quaternions that are not unit length.
        float unit = (sqx + sqy) + sqz + sqw;
        float test = (q1.x * q1.w) - (q1.y * q1.z);
        Vector3 vector;
        // Near the poles pitch is ±90 degrees (1.5707964 radians), yaw comes from atan2 of y and x
        // and roll is forced to 0; 57.29578 converts radians to degrees.
        if (test > (0.4995f * unit))
        {
            vector.y = 2f * Mathf.Atan2(q1.y, q1.x);
            vector.x = 1.5707964f;
            vector.z = 0f;
            return NormalizeAngles(vector * 57.29578f);
        }
        if (test < ((-0.4995f) * unit))
        {
            vector.y = -2f * Mathf.Atan2(q1.y, q1.x);
            vector.x = -1.5707964f;
            vector.z = 0f;
            return NormalizeAngles(vector * 57.29578f);
        }
        // The constructor takes x, y, z, w, so this copy holds q1.w in x, q1.z in y, q1.x in z and
        // q1.y in w for the formulas below.
        Quaternion quaternion = new Quaternion(q1.w, q1.z, q1.x, q1.y);
        vector.y = Mathf.Atan2(2f * quaternion.x * quaternion.w + 2f * quaternion.y * quaternion.z, 1f - 2f * (quaternion.z * quaternion.z + quaternion.w * quaternion.w));
        vector.x = Mathf.Asin(2f * (quaternion.x * quaternion.z - quaternion.w * quaternion.y));
        vector.z = Mathf.Atan2(2f * quaternion.x * quaternion.y + 2f * quaternion.z * quaternion.w, 1f - 2f * (quaternion.y * quaternion.y + quaternion.z * quaternion.z));
        return NormalizeAngles(vector * 57.29578f);
    }
    private static Vector3 NormalizeAngles(Vector3 angles)
    {
        angles.x = NormalizeAngle(angles.x);
        angles.y = NormalizeAngle(angles.y);
        angles.z = NormalizeAngle(angles.z);
        return angles;
    }
    private static float NormalizeAngle(float angle)
    {
        // The tests are strict, so -90 becomes 270 while 360 stays 360; each pass moves one full
        // turn.
        while (angle > 360f)
            angle -= 360f;
        while (angle < 0f)
            angle += 360f;
        return angle;
    }

}
