/*
 * Computes the great-circle distance in meters between two latitude/longitude points given in
 * degrees, using the haversine formula on a sphere of radius 6378137.
 */
using UnityEngine;
using System;

public class GetDistanceWithLatLon {
	
	/// <summary> 

	/// 地球半径为6378137，单位是米 

	/// </summary> 

	private const double EARTH_RADIUS =6378137; 



	/// <summary> 

	/// 根据地理位置计算出大致的距离，单位为米 

	/// </summary> 

	/// <param name="lat1"></param> 

	/// <param name="lng1"></param> 

	/// <param name="lat2"></param> 

	/// <param name="lng2"></param> 

	/// <returns></returns> 

	public static double GetDistance(double lat1, double lng1, double lat2, double lng2) 

	{ 

		double radLat1 = Rad(lat1); 

		double radLng1 = Rad(lng1); 

		double radLat2 = Rad(lat2); 

		double radLng2 = Rad(lng2); 

		double a = radLat1 - radLat2; 

		double b = radLng1 - radLng2;

		// For example, (0, 0) to (0, 1) gives a = 0 and b = π/180, so the result is
		// 2·asin(sin(0.00873))·6378137 ≈ 111319 m.
		double result = 2*Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a/2),2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b/2),2)))*EARTH_RADIUS;

		return result; 
	}

	private static double Rad(double d) 

	{
		return d * Math.PI / 180.0;
	}
}
