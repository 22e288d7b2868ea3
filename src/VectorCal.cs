/*
 * Static vector helpers for play on the ground plane: quarter-turns and rotations by an angle
 * within a coordinate plane, signed angles and side tests in XZ, length clamping, tangent points
 * to a circle, line tests against a rectangle and a circle, and rectangle corners around a
 * heading. Most of them ignore or zero y and treat XZ as the pitch. None of them keep state.
 */
using UnityEngine;

public class VectorCal
{
    //turn right in YZ coordinate, z up, y right.
    public static Vector3 PerpYZ(Vector3 a)
    {
        // For example, (0,1,0) becomes (0,0,1).
        return new Vector3(a.x, -a.z, a.y);
    }

    //turn right XZ, axis X right，Z up  
    public static Vector3 PerpturnRightXZ(Vector3 a)
    {
        // For example, (1,0,0) becomes (0,0,1), and (0,0,1) becomes (-1,0,0).
        return new Vector3(-a.z, a.y, a.x);
    }
    // turn left XZ, axis X right，Z up
    public static Vector3 PerpturnLeftXZ(Vector3 a)
    {
        // The inverse of PerpturnRightXZ: (0,0,1) becomes (1,0,0).
        return new Vector3(a.z, a.y, -a.x);
    }
    // 1 = YZ, 2 = XZ, 3 = XY

    public static Vector3 TurnVec3WithAngle (Vector3 vec, float angle, int whichPlane)
    {
        // The angle is given in degrees. A plane code other than 1–3 returns vec unchanged. In
        // plane 2, turning (1,0,0) by 90 gives x = 0 and z = -1.
        angle = angle * Mathf.Deg2Rad;
        Vector3 vecRes = vec;
        switch (whichPlane)
        {
            case 1:
                vecRes.y = vec.y * Mathf.Cos(angle) + vec.z * Mathf.Sin(angle);
                vecRes.z = vec.z * Mathf.Cos(angle) - vec.y * Mathf.Sin(angle);
                vecRes.x = vec.x;
                break;
            case 2:
                vecRes.x = vec.x * Mathf.Cos(angle) + vec.z * Mathf.Sin(angle);
                vecRes.z = vec.z * Mathf.Cos(angle) - vec.x * Mathf.Sin(angle);
                vecRes.y = vec.y;
                break;
            case 3:
                vecRes.x = vec.x * Mathf.Cos(angle) + vec.y * Mathf.Sin(angle);
                vecRes.y = vec.y * Mathf.Cos(angle) - vec.x * Mathf.Sin(angle);
                vecRes.z = vec.z;
                break;
        }
        return vecRes;
    }

    public static float GetAngleBetweenVec3 (Vector3 from, Vector3 to)
    {
        // Both vectors are flattened to XZ. The sign comes from the y of their cross product: from
        // (0,0,1) to (1,0,0) the cross product is (0,1,0), so the result is +90. Parallel vectors
        // count as positive.
        from.y = 0.0f;
        to.y = 0.0f;
        float sign = (Vector3.Dot(Vector3.up, Vector3.Cross(from, to)) < 0) ? -1 : 1;
        return Vector3.Angle(from, to) * sign;
    }

    public static void Truncate(ref Vector3 vec, float max)
    {
        // Comparing squared lengths avoids a square root. With max 2, (3,4,0), whose length is 5,
        // becomes (1.2,1.6,0).
        if (vec.sqrMagnitude > max * max)
        {
            vec = vec.normalized * max;
        }
    }

    public static bool GetTangentPointsXZ(Vector3 C, float R, Vector3 P, ref Vector3 T1, ref Vector3 T2)
    {
        // Works only in XZ and writes only x and z of T1 and T2, so their y keeps the caller's
        // value. It returns false when P is on or inside the circle. For C = origin, R = 1 and P =
        // (2,0,0), T1 = (0.5, 0.866) and T2 = (0.5, -0.866) in XZ.
        Vector3 PminusC = P - C;
        PminusC.y = 0;
        float squareDisT = PminusC.sqrMagnitude;     
        float squareR = R * R;

        if (squareDisT <= squareR)
        {
            return false;
        }
        float INVdisT = 1.0f / squareDisT;
        float InRoot = Mathf.Sqrt(Mathf.Abs(squareDisT - squareR));
        T1.x = C.x + R * (R * PminusC.x - PminusC.z * InRoot) * INVdisT;
        T1.z = C.z + R * (R * PminusC.z + PminusC.x * InRoot) * INVdisT;
        T2.x = C.x + R * (R * PminusC.x + PminusC.z * InRoot) * INVdisT;
        T2.z = C.z + R * (R * PminusC.z - PminusC.x * InRoot) * INVdisT;

        return true;
    }

    // the sign of the cross product of vec1 and vec2
    // left (z negative) is -1
    // right (z positive) is 1
    public static int SignXZ(Vector3 vec1, Vector3 vec2)
    {
        // Tests the y of cross(vec1, vec2): vec1 = (0,0,1) and vec2 = (1,0,0) give 1 > 0, so the
        // result is -1. Parallel vectors return 1.
        if (vec1.z * vec2.x > vec1.x * vec2.z)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

	public static Vector3 AddNoiseToKick(Vector3 BallPos, Vector3 BallTarget)
	{
		Vector3 PassBall = BallTarget - BallPos;

		return PassBall + BallPos;
	}

    public static bool LineIntersection3D(Vector3 leftBottom, Vector3 rightTop, Vector3 currentPos, Vector3 oldPosition)
    {
        // If either endpoint lies exactly on the rectangle's z plane, that point alone is tested
        // against the x and y bounds.
        if (Mathf.Abs(currentPos.z - rightTop.z) < float.Epsilon)
        {
            return (currentPos.x >= leftBottom.x &&
                    currentPos.x <= rightTop.x &&
                    currentPos.y >= leftBottom.y &&
                    currentPos.y <= rightTop.y);
        }
        else if (Mathf.Abs(oldPosition.z - rightTop.z) < float.Epsilon)
        {
            return (oldPosition.x >= leftBottom.x &&
                    oldPosition.x <= rightTop.x &&
                    oldPosition.y >= leftBottom.y &&
                    oldPosition.y <= rightTop.y);
        }
        else
        {
            // t is not clamped to 0–1, so this tests the whole line through both positions. For
            // old z = -1, current z = 1 and plane z = 0, t = 0.5, which is the midpoint.
            float t = ((leftBottom.z - oldPosition.z) / (currentPos.z - oldPosition.z));
            float retX = oldPosition.x + (currentPos.x - oldPosition.x) * t;
            float retY = oldPosition.y + (currentPos.y - oldPosition.y) * t;
            return (retX >= leftBottom.x &&
                    retX <= rightTop.x &&
                    retY >= leftBottom.y &&
                    retY <= rightTop.y);
        }
    }

    public static bool LineInterCircle(Vector3 ptStart, Vector3 ptEnd, Vector3 center, float radius2)
   {
    // radius2 is the squared radius. The squared distance from the center to the line is |u|² −
    // (u·v)². For a line along x from (0,0), center (5,3) in XZ gives u·v = 5 and |u|² = 34, so
    // the distance² is 9: true for radius2 = 9, false for radius2 = 8.
    float dx = ptEnd.x - ptStart.x; 
    float dz = ptEnd.z - ptStart.z; 
    float d = Mathf.Sqrt(dx*dx+dz*dz);
    Vector2 v = new Vector2(dx/d,dz/d); 
    Vector2 u = new Vector2(center.x-ptStart.x,center.z-ptStart.z);
    float udotv = u.x * v.x + u.y * v.y;
    if ((radius2 + udotv * udotv - u.sqrMagnitude) < 0)
    {
        return false;
    }
    return true; 
   }

	public static string Vector3ToString(Vector3 vec)
	{
		return "(" + vec.x.ToString() + "," + vec.y.ToString() + "," + vec.z.ToString() + ")";
	}

	public static float GetTheAngleWithVector2Negative(Vector2 from, Vector2 to)
	{
		Vector3 v1 = Vector3.zero;
		v1.x = from.x;
		v1.y = from.y;
		Vector3 v2 = Vector3.zero;
		v2.x = to.x;
		v2.y = to.y;
		Vector3 temp = Vector3.Cross(v1, v2);
		
		// The sign is the reverse of counterclockwise-positive: from (1,0) to (0,1) the cross
		// product's z is 1, so the result is -90.
		if(temp.z > 0)
		{
			return -Vector3.Angle(from, to);
		}
		else
		{
			return Vector3.Angle(from, to);
		}
	}

	public static void GetRectangleVertex (Vector3 center, Vector3 heading, float width, float height, 
	                                       ref Vector3 points1, ref Vector3 points2, ref Vector3 points3, ref Vector3 points4)
	{
		// width and height are half-lengths along and across the flattened heading. For heading
		// (0,0,1), center at the origin, width 2 and height 1, the corners are (-1,0,2),
		// (-1,0,-2), (1,0,-2) and (1,0,2), in order around the rectangle.
		heading.y = 0;
		heading = heading.normalized;
		Vector3 backward = heading;
		Vector3 right = new Vector3(-heading.z, 0, heading.x);
		Vector3 forward = new Vector3(-heading.x, 0, -heading.z);
		Vector3 left = new Vector3(heading.z, 0, -heading.x);
		points1 = width * backward + height * right + center;
		points2 = width * forward + height * right + center;
		points3 = width * forward + height * left + center;
		points4 = width * backward + height * left + center;
	}
}
