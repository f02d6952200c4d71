/*
 * Base for framework managers; its Start and Update hooks are empty.
 */
using UnityEngine;

public class Manager : Base, IManager {

	public Manager() {
	}

	void Start () {
	}
	void Update () {
	}
}
