/*
 * Drives wind particles from the child particle systems. Awake records each system's start speed
 * and switches emission off. UpdateWind turns this object to the wind angle around the Y axis and
 * sets every system's start speed to velocity times its recorded speed.
 */
using UnityEngine;
using System.Collections.Generic;
using Eagle;

public class CourseWindEffect : MonoBehaviour
{
    private class ParticleInfo
    {
        public ParticleSystem particle;
        public float defaultStartSpeed;
    }

    private List<ParticleInfo> particleInfoList;

    void Awake()
    {
        this.particleInfoList = new List<ParticleInfo>();

        var particles = this.GetComponentsInChildren<ParticleSystem>();
        foreach (var particle in particles)
        {
            particle.enableEmission = false;
            this.particleInfoList.Add(new ParticleInfo()
            {
                particle = particle,
                defaultStartSpeed = particle.startSpeed
            });
        }
    }

    public void SetPosition(Vector3 position)
    {
        base.transform.localPosition = position;
    }

    public void UpdateWind(float velocity, float angle)
    {
        base.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.up);

        // Emission runs only when velocity rounds to at least 1: 0.4 rounds to 0 and stays off,
        // while 0.6 rounds to 1 and turns on.
        bool isActive = Mathf.RoundToInt(velocity) > 0;

        foreach (var pInfo in particleInfoList)
        {
            pInfo.particle.enableEmission = isActive;
            // Scaling the Awake-time speed rather than the current one keeps repeated calls from
            // compounding; velocity 3 with a default of 2 gives 6.
            pInfo.particle.startSpeed = velocity * pInfo.defaultStartSpeed;
        }
    }
}
