/*
 * Shapes of the JSON reply. response holds the build records, and error is set when the server
 * reports a failure. Each record exposes its stored position and Euler angles as a Vector3 and a
 * Quaternion.
 */
using JsonFx.Json;

public class JsonBuildsData
{
	public BuildsDataResponse[] response;
	public BuildsDataResponseError error;
}

public class BuildsDataResponse
{
	public int server_id;
	public int map_id;
	public int build_id;
	public int type;
	public float pos_x;
	public float pos_y;
	public float pos_z;
	public float rot_x;
	public float rot_y;
	public float rot_z;

	public UnityEngine.Vector3 pos { get { return new UnityEngine.Vector3(pos_x, pos_y, pos_z); } }
	public UnityEngine.Quaternion rot { get { return UnityEngine.Quaternion.Euler(rot_x, rot_y, rot_z); } }
}

public class BuildsDataResponseError
{
	public string message;
	public int code;
}
