namespace Core.Connection.Protobuf.Common
{
	/// <summary>
	/// Maps the payload codes of one service's frames to the protobuf message classes that decode
	/// their bodies.
	/// </summary>
	public interface IProtobufTypesMapModule
	{
		/// <summary>
		/// Returns the message class for the payload code, or null when the code is unknown.
		/// </summary>
		System.Type TryGetProtoTypeFor(uint payloadType);
	}
}
