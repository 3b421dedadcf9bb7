/*
 * Exercises two prototype scenes through the on-screen mobile controller. In the car scene the
 * joystick drives wheel torque and steering, the button brakes and the touchpad orbits the camera
 * pivot. In the player scene the joystick walks, the button jumps and a tap on the sphere pushes
 * it. Each test starts its scene fresh and reads physics components or transforms after a short
 * wait.
 */
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Games.Tests.Harness;

namespace Games.Tests
{
	public class PrototypeTests
	{
		[Fact]
		public void Drive_StickGivesTorqueAndSteer_ButtonBrakes()
		{
			var player = Start("Proto-Car");
			player.Do("drag Canvas/MobileController/Joystick 30 100");
			player.Do("wait 0.5");
			// A drag mostly forward and a little right gives rear motor torque above 250 and front
			// steering above 5 degrees, with no brake torque.
			Assert.True(Get<WheelCollider>("Car/WheelRL").motorTorque > 250);
			Assert.True(Get<WheelCollider>("Car/WheelFL").steerAngle > 5);
			// a right-hand wheel's mesh is turned round: it steers with the left one, 180 degrees about
			Assert.Equal(180 + Get<WheelCollider>("Car/WheelFR").steerAngle, SceneTable.Lookup("Car/Graphics/WheelFR").transform.eulerAngles.y, 1);
			Assert.Equal(0, Get<WheelCollider>("Car/WheelRL").brakeTorque);
			player.Do("up");
			player.Do("drag Canvas/MobileController/Button 0 0");
			player.Do("frames 2");
			// Within two frames the brake button sets 10000 brake torque and drops motor torque to
			// zero.
			Assert.Equal(10000, Get<WheelCollider>("Car/WheelRR").brakeTorque);
			Assert.Equal(0, Get<WheelCollider>("Car/WheelRR").motorTorque);
		}

		[Fact]
		public void Orbit_TouchpadDragTurnsCameraRoundTheCar()
		{
			var player = Start("Proto-Car");
			float before = SceneTable.Lookup("Car/CameraPivot").transform.localEulerAngles.y;
			player.Do("drag Canvas/MobileController/Touchpad 200 0");
			player.Do("wait 0.5");
			// The angles are compared to one decimal place, so any turn larger than that counts as
			// an orbit.
			Assert.NotEqual(before, SceneTable.Lookup("Car/CameraPivot").transform.localEulerAngles.y, 1);
		}

		[Fact]
		public void Walk_StickMovesPlayer_ButtonJumps()
		{
			var player = Start("Proto-Player");
			player.Do("drag Canvas/MobileController/Joystick 0 100");
			player.Do("wait 1");
			Assert.True(SceneTable.Lookup("Player").transform.position.z > 5);
			player.Do("up");
			player.Do("drag Canvas/MobileController/Button 0 0");
			player.Do("wait 0.2");
			Assert.True(SceneTable.Lookup("Player").transform.position.y > 0.5f);
			player.Do("up");
			player.Do("wait 1.5");
			// After 1.5 seconds the player's height is exactly 0 again.
			Assert.Equal(0, SceneTable.Lookup("Player").transform.position.y);   // gravity 9.81: back on the ground
		}

		[Fact]
		public void Push_TapOnSpherePushesItAlongTheRay()
		{
			var player = Start("Proto-Player");
			player.Do("touch Sphere");
			// The tap's force on the sphere has a z part of 1000, checked to one decimal place.
			Assert.Equal(1000, Get<Rigidbody>("Sphere").force.z, 1);
		}
	}
}
