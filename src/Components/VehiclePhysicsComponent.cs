/*
 * Configures a wheeled vehicle's physics for its visuals. It holds authored per-wheel data and
 * hidden per-wheel runtime state, damping for the wheels and the body, and the body's height above
 * ground. It also holds hidden last-frame position and rotation with current and maximum speed.
 * WheelData holds the values a designer sets, while RuntimeWheelData holds values carried from
 * frame to frame, such as the wheel position and speed rotation from the last frame.
 */
using System;

using UnityEngine;

using UnityEngine.Serialization;

namespace Components
{
    [Serializable]
    [Generator.EZComponent("EZInterWorld", 106, Serialize = true)]
    public struct VehiclePhysicsComponent
    {
        [Serializable]
        public struct WheelData
        {
            public string name;

            [Tooltip("Local position of the wheel slot")]
            public Vector3 slotPosition;
            
            [Tooltip("Initial y rotation of the wheel")]
            public float initialRotation;

            [Tooltip("Uniform scale of the wheel")]
            public float scale;

            [Tooltip("Wheel mesh")]
            [StringIDAttribute(StringIDAttribute.StringIDType.Mesh, allowNone: false)]
            public int mesh;

            [Tooltip("How much the wheels should steer towards the next pathfinding node.")]
            public float maxSteerAngle;
            
            /// <summary>
            /// This index points into the same wheels array, so reordering or removing wheels means
            /// updating every counterWheelIndex.
            /// </summary>
            [Tooltip("The array index of the wheel that sits on the opposing side of this wheel.")]
            public int counterWheelIndex;
        }
        
        [Serializable]
        public struct RuntimeWheelData
        {
            [HideInInspector]
            public uint meshInstance;
            [HideInInspector]
            public Vector3 wheelPositionLastFrame;
            [HideInInspector]
            public Quaternion currentWheelRotation;
            [HideInInspector]
            public float wheelSpeedRotationLastFrame;
            
            /// <summary>
            /// This is the only runtime field without HideInInspector, so it shows in the
            /// inspector.
            /// </summary>
            public Vector3 wheelAxis;
        }
        
        public WheelData[] wheels;
        [HideInInspector]
        public RuntimeWheelData[] runtimeWheels;
        
        [Tooltip("Speed at which the wheel adjust themselves to the ground")]
        public float wheelDamping;
        
        [Tooltip("The height of the main mesh above ground.")]
        public float bodyHeightAboveGround;
        
        [Tooltip("Speed at which the body adjusts itself to the middle point of all wheels")]
        public float bodyDamping;
        
        [HideInInspector]
        public Vector3 positionLastFrame;
        
        [HideInInspector]
        public Quaternion rotationLastFrame;
        
        [HideInInspector]
        public float speed;
        [HideInInspector]
        public float maxSpeed;
        
        /// <summary>
        /// This flag is left visible in the inspector, unlike speed and maxSpeed.
        /// </summary>
        public bool accelerating;
    }
}
