/*
 * Holds the schema metadata for the zenradex message types and links each message class to its
 * place in a Protocol Buffers file descriptor. AssignDescriptors receives the root FileDescriptor
 * and stores it behind the Descriptor property. It then reads top-level message descriptors by
 * index and, for most of them, builds a FieldAccessorTable from that descriptor and a list of
 * property names. These static fields are the shared state: each pair couples a message type with
 * its Builder so the library can read and write fields by reflection. The root must be stored
 * before any index lookup, because every lookup goes through the Descriptor property.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace zenradex {
  /// <summary>
  /// Static holder only, with no instance state; every member is reached through the class name.
  /// </summary>
  public static class Archery {

    #region Extension registration
    /// <summary>
    /// The body adds nothing, so any ExtensionRegistry passed in comes back unchanged, and callers
    /// get no extensions for this schema from here.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Static variables
    /// <summary>
    /// Each Descriptor field pairs with the FieldAccessorTable declared under it. Both stay
    /// unassigned until AssignDescriptors runs, and each message's table is built from that same
    /// message's descriptor.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_zenradex_CCAcceptRequest__Descriptor;
    /// <summary>
    /// The generic arguments tie the message type to its own Builder, so the table can find
    /// properties by the names passed in, both on the immutable message and on the mutable builder.
    /// </summary>
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCAcceptRequest, global::zenradex.CCAcceptRequest.Builder> internal__static_zenradex_CCAcceptRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCAchievment__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCAchievment, global::zenradex.CCAchievment.Builder> internal__static_zenradex_CCAchievment__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCChangeUserNameRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCChangeUserNameRequest, global::zenradex.CCChangeUserNameRequest.Builder> internal__static_zenradex_CCChangeUserNameRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCChatRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCChatRequest, global::zenradex.CCChatRequest.Builder> internal__static_zenradex_CCChatRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCChatResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCChatResponse, global::zenradex.CCChatResponse.Builder> internal__static_zenradex_CCChatResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCCollectMoneyRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCCollectMoneyRequest, global::zenradex.CCCollectMoneyRequest.Builder> internal__static_zenradex_CCCollectMoneyRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCExchangeTurnResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCExchangeTurnResponse, global::zenradex.CCExchangeTurnResponse.Builder> internal__static_zenradex_CCExchangeTurnResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCGameData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCGameData, global::zenradex.CCGameData.Builder> internal__static_zenradex_CCGameData__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCHeartbeatRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCHeartbeatRequest, global::zenradex.CCHeartbeatRequest.Builder> internal__static_zenradex_CCHeartbeatRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCHeartbeatResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCHeartbeatResponse, global::zenradex.CCHeartbeatResponse.Builder> internal__static_zenradex_CCHeartbeatResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCKickPlayerResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCKickPlayerResponse, global::zenradex.CCKickPlayerResponse.Builder> internal__static_zenradex_CCKickPlayerResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCLeaveRoomRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLeaveRoomRequest, global::zenradex.CCLeaveRoomRequest.Builder> internal__static_zenradex_CCLeaveRoomRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCLeaveRoomResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLeaveRoomResponse, global::zenradex.CCLeaveRoomResponse.Builder> internal__static_zenradex_CCLeaveRoomResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCLoginRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLoginRequest, global::zenradex.CCLoginRequest.Builder> internal__static_zenradex_CCLoginRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCLoginResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLoginResponse, global::zenradex.CCLoginResponse.Builder> internal__static_zenradex_CCLoginResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCMapLevel__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMapLevel, global::zenradex.CCMapLevel.Builder> internal__static_zenradex_CCMapLevel__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCMatchQuitRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMatchQuitRequest, global::zenradex.CCMatchQuitRequest.Builder> internal__static_zenradex_CCMatchQuitRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCMatchRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMatchRequest, global::zenradex.CCMatchRequest.Builder> internal__static_zenradex_CCMatchRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCMatchResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMatchResponse, global::zenradex.CCMatchResponse.Builder> internal__static_zenradex_CCMatchResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCOnSaleInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCOnSaleInfo, global::zenradex.CCOnSaleInfo.Builder> internal__static_zenradex_CCOnSaleInfo__FieldAccessorTable;
    /// <summary>
    /// For CCPlayer only the descriptor is held; unlike the neighbouring messages, this class
    /// declares no accessor-table field for it.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_zenradex_CCPlayer__Descriptor;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCPVPRankByIdRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPRankByIdRequest, global::zenradex.CCPVPRankByIdRequest.Builder> internal__static_zenradex_CCPVPRankByIdRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCPVPRankByIdResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPRankByIdResponse, global::zenradex.CCPVPRankByIdResponse.Builder> internal__static_zenradex_CCPVPRankByIdResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCPVPRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPRequest, global::zenradex.CCPVPRequest.Builder> internal__static_zenradex_CCPVPRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCPVPResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPResponse, global::zenradex.CCPVPResponse.Builder> internal__static_zenradex_CCPVPResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCReMatchRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCReMatchRequest, global::zenradex.CCReMatchRequest.Builder> internal__static_zenradex_CCReMatchRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCReMatchResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCReMatchResponse, global::zenradex.CCReMatchResponse.Builder> internal__static_zenradex_CCReMatchResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCScoreArray__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCScoreArray, global::zenradex.CCScoreArray.Builder> internal__static_zenradex_CCScoreArray__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCShootResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCShootResponse, global::zenradex.CCShootResponse.Builder> internal__static_zenradex_CCShootResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCStatus__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCStatus, global::zenradex.CCStatus.Builder> internal__static_zenradex_CCStatus__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCUpdatePlayerRequest__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCUpdatePlayerRequest, global::zenradex.CCUpdatePlayerRequest.Builder> internal__static_zenradex_CCUpdatePlayerRequest__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCUpdatePlayerResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCUpdatePlayerResponse, global::zenradex.CCUpdatePlayerResponse.Builder> internal__static_zenradex_CCUpdatePlayerResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCWinResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCWinResponse, global::zenradex.CCWinResponse.Builder> internal__static_zenradex_CCWinResponse__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_zenradex_CCXResponse__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::zenradex.CCXResponse, global::zenradex.CCXResponse.Builder> internal__static_zenradex_CCXResponse__FieldAccessorTable;
    #endregion
    #region Descriptor
    /// <summary>
    /// Returns the stored root, which is whatever AssignDescriptors last placed in the backing
    /// field.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Backing field for Descriptor; among the code here, only AssignDescriptors writes it.
    /// </summary>
    private static pbd::FileDescriptor descriptor;

    /// <summary>
    /// The type initializer body is empty, so running it assigns none of the static fields above.
    /// </summary>
    static Archery() {
    }

    /// <summary>
    /// Takes the parsed root file descriptor and keeps it. It then binds message descriptors and
    /// accessor tables by their position in the file's list of top-level messages. The
    /// ExtensionRegistry return type lets a caller receive extensions to register, but this method
    /// returns none.
    /// </summary>
    private static pb::ExtensionRegistry AssignDescriptors(pbd::FileDescriptor root) {
      // This must come first. Every later line reads Descriptor.MessageTypes, and Descriptor
      // returns this field, so a lookup made before this assignment would go through an unset
      // root.
      descriptor = root;
      // The MessageTypes index is the position where each top-level message is declared in the
      // schema file, not the order of these statements. Reordering or inserting messages in the
      // schema shifts the indices and would bind a class to the wrong descriptor.
      internal__static_zenradex_CCStatus__Descriptor = Descriptor.MessageTypes[0];
      // The name array lines up with the descriptor's fields in declaration order: field 0 pairs
      // with "Status" and field 1 with "ErrorReason". The library resolves each name to the
      // matching properties on the message and its builder. A name with no matching property, or
      // an array shorter than the field list, makes table construction fail.
      internal__static_zenradex_CCStatus__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCStatus, global::zenradex.CCStatus.Builder>(internal__static_zenradex_CCStatus__Descriptor,
              new string[] { "Status", "ErrorReason", });
      // With one name, descriptor field 0 resolves through the UserId property on
      // CCHeartbeatRequest and its builder.
      internal__static_zenradex_CCHeartbeatRequest__Descriptor = Descriptor.MessageTypes[1];
      internal__static_zenradex_CCHeartbeatRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCHeartbeatRequest, global::zenradex.CCHeartbeatRequest.Builder>(internal__static_zenradex_CCHeartbeatRequest__Descriptor,
              new string[] { "UserId", });
      // Index 2 also has a single name. "Status" here is resolved against CCHeartbeatResponse's
      // own types, apart from the Status in CCStatus.
      internal__static_zenradex_CCHeartbeatResponse__Descriptor = Descriptor.MessageTypes[2];
      internal__static_zenradex_CCHeartbeatResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCHeartbeatResponse, global::zenradex.CCHeartbeatResponse.Builder>(internal__static_zenradex_CCHeartbeatResponse__Descriptor,
              new string[] { "Status", });
      // CCPlayer takes index 3 and gets only its descriptor stored; no table is built for it in
      // this method.
      internal__static_zenradex_CCPlayer__Descriptor = Descriptor.MessageTypes[3];
      // The index used is what matters, not the sequence of statements: CCLoginRequest is read
      // from position 5 of MessageTypes.
      internal__static_zenradex_CCLoginRequest__Descriptor = Descriptor.MessageTypes[5];
      // Six names for six positions: the descriptor field at position 2 maps to ClientVersion and
      // the one at position 5 to RingCount. Inserting a field in the schema without inserting its
      // name at the same spot shifts every later pairing by one.
      internal__static_zenradex_CCLoginRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLoginRequest, global::zenradex.CCLoginRequest.Builder>(internal__static_zenradex_CCLoginRequest__Descriptor,
              new string[] { "UserId", "Type", "ClientVersion", "ClientDate", "LoginDays", "RingCount", });
      // Ten names here. "Player" sits at position 2 and "Maps" at position 9, so the accessor for
      // descriptor field 9 is built from the Maps name.
      internal__static_zenradex_CCLoginResponse__Descriptor = Descriptor.MessageTypes[6];
      internal__static_zenradex_CCLoginResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLoginResponse, global::zenradex.CCLoginResponse.Builder>(internal__static_zenradex_CCLoginResponse__Descriptor,
              new string[] { "Status", "OldUser", "Player", "CurrTimestamp", "IsShowRank", "IsShowOnlinePlayer", "OnsaleType", "OnsaleBowIndex", "OnsaleTime", "Maps", });
      // Index 7 has a single Status name, mapped the same way as CCHeartbeatResponse at index 2.
      internal__static_zenradex_CCKickPlayerResponse__Descriptor = Descriptor.MessageTypes[7];
      internal__static_zenradex_CCKickPlayerResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCKickPlayerResponse, global::zenradex.CCKickPlayerResponse.Builder>(internal__static_zenradex_CCKickPlayerResponse__Descriptor,
              new string[] { "Status", });
      // CCReMatchRequest and CCReMatchResponse sit at adjacent indices 8 and 9 and both list
      // OppoId at position 1. Each copy is resolved against its own message and builder types.
      internal__static_zenradex_CCReMatchRequest__Descriptor = Descriptor.MessageTypes[8];
      internal__static_zenradex_CCReMatchRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCReMatchRequest, global::zenradex.CCReMatchRequest.Builder>(internal__static_zenradex_CCReMatchRequest__Descriptor,
              new string[] { "UserId", "OppoId", });
      internal__static_zenradex_CCReMatchResponse__Descriptor = Descriptor.MessageTypes[9];
      internal__static_zenradex_CCReMatchResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCReMatchResponse, global::zenradex.CCReMatchResponse.Builder>(internal__static_zenradex_CCReMatchResponse__Descriptor,
              new string[] { "Status", "OppoId", });
      // Two names for index 10: UserId at position 0 and IsAccept at position 1.
      internal__static_zenradex_CCAcceptRequest__Descriptor = Descriptor.MessageTypes[10];
      internal__static_zenradex_CCAcceptRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCAcceptRequest, global::zenradex.CCAcceptRequest.Builder>(internal__static_zenradex_CCAcceptRequest__Descriptor,
              new string[] { "UserId", "IsAccept", });
      // ContestType at position 1 here appears again at position 3 of CCMatchRequest and position
      // 4 of CCMatchResponse. Each occurrence is matched only within its own message.
      internal__static_zenradex_CCMatchQuitRequest__Descriptor = Descriptor.MessageTypes[11];
      internal__static_zenradex_CCMatchQuitRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMatchQuitRequest, global::zenradex.CCMatchQuitRequest.Builder>(internal__static_zenradex_CCMatchQuitRequest__Descriptor,
              new string[] { "UserId", "ContestType", });
      // At index 12, "Index" is just a property name and is resolved like any other, so field
      // position 1 of this descriptor maps to the Index property.
      internal__static_zenradex_CCUpdatePlayerRequest__Descriptor = Descriptor.MessageTypes[12];
      internal__static_zenradex_CCUpdatePlayerRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCUpdatePlayerRequest, global::zenradex.CCUpdatePlayerRequest.Builder>(internal__static_zenradex_CCUpdatePlayerRequest__Descriptor,
              new string[] { "UserId", "Index", });
      internal__static_zenradex_CCChangeUserNameRequest__Descriptor = Descriptor.MessageTypes[13];
      internal__static_zenradex_CCChangeUserNameRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCChangeUserNameRequest, global::zenradex.CCChangeUserNameRequest.Builder>(internal__static_zenradex_CCChangeUserNameRequest__Descriptor,
              new string[] { "UserId", "UserName", });
      // The request at index 14 and the response at 15 both list ChatId and Message at positions 1
      // and 2. Their first entries differ: UserId for the request, Status for the response.
      internal__static_zenradex_CCChatRequest__Descriptor = Descriptor.MessageTypes[14];
      internal__static_zenradex_CCChatRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCChatRequest, global::zenradex.CCChatRequest.Builder>(internal__static_zenradex_CCChatRequest__Descriptor,
              new string[] { "UserId", "ChatId", "Message", });
      internal__static_zenradex_CCChatResponse__Descriptor = Descriptor.MessageTypes[15];
      internal__static_zenradex_CCChatResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCChatResponse, global::zenradex.CCChatResponse.Builder>(internal__static_zenradex_CCChatResponse__Descriptor,
              new string[] { "Status", "ChatId", "Message", });
      // Index 16 carries a single Status name, mapped the same way as the other one-name response
      // types.
      internal__static_zenradex_CCXResponse__Descriptor = Descriptor.MessageTypes[16];
      internal__static_zenradex_CCXResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCXResponse, global::zenradex.CCXResponse.Builder>(internal__static_zenradex_CCXResponse__Descriptor,
              new string[] { "Status", });
      // One name at index 17, so only descriptor field 0 gets an accessor, through UserId.
      internal__static_zenradex_CCCollectMoneyRequest__Descriptor = Descriptor.MessageTypes[17];
      internal__static_zenradex_CCCollectMoneyRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCCollectMoneyRequest, global::zenradex.CCCollectMoneyRequest.Builder>(internal__static_zenradex_CCCollectMoneyRequest__Descriptor,
              new string[] { "UserId", });
      // Status, Type and Player fill positions 0 to 2 at index 18, in the same order
      // LeaveRoomResponse later uses for its first three names.
      internal__static_zenradex_CCUpdatePlayerResponse__Descriptor = Descriptor.MessageTypes[18];
      internal__static_zenradex_CCUpdatePlayerResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCUpdatePlayerResponse, global::zenradex.CCUpdatePlayerResponse.Builder>(internal__static_zenradex_CCUpdatePlayerResponse__Descriptor,
              new string[] { "Status", "Type", "Player", });
      // Five names at index 19; BowIndex at position 4 is the last accessor built for
      // CCMatchRequest.
      internal__static_zenradex_CCMatchRequest__Descriptor = Descriptor.MessageTypes[19];
      internal__static_zenradex_CCMatchRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMatchRequest, global::zenradex.CCMatchRequest.Builder>(internal__static_zenradex_CCMatchRequest__Descriptor,
              new string[] { "UserId", "LevelInfo", "FriendId", "ContestType", "BowIndex", });
      // Eleven names, the longest list together with CCPVPResponse. Positions 7 and 8 map to
      // ScoreA and ScoreB, and the count and order must match the descriptor's fields exactly.
      internal__static_zenradex_CCMatchResponse__Descriptor = Descriptor.MessageTypes[20];
      internal__static_zenradex_CCMatchResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMatchResponse, global::zenradex.CCMatchResponse.Builder>(internal__static_zenradex_CCMatchResponse__Descriptor,
              new string[] { "Status", "OpponentInfo", "SelfInfo", "IsFirst", "ContestType", "Round", "RoundState", "ScoreA", "ScoreB", "IsNewGame", "IsOppoRobot", });
      // CCPVPRequest at index 21 and CCPVPResponse at index 22 share positions 1 through 6, Type
      // through ArrowIndex. Only position 0 differs: UserId here, Status in the response.
      internal__static_zenradex_CCPVPRequest__Descriptor = Descriptor.MessageTypes[21];
      internal__static_zenradex_CCPVPRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPRequest, global::zenradex.CCPVPRequest.Builder>(internal__static_zenradex_CCPVPRequest__Descriptor,
              new string[] { "UserId", "Type", "Round", "AimPx", "AimPy", "AimPz", "ArrowIndex", });
      // After the six shared names, the response adds four more, ending with RoundState at
      // position 10.
      internal__static_zenradex_CCPVPResponse__Descriptor = Descriptor.MessageTypes[22];
      internal__static_zenradex_CCPVPResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPResponse, global::zenradex.CCPVPResponse.Builder>(internal__static_zenradex_CCPVPResponse__Descriptor,
              new string[] { "Status", "Type", "Round", "AimPx", "AimPy", "AimPz", "ArrowIndex", "ScoreA", "ScoreB", "NextRound", "RoundState", });
      // Five names: Status, then ScoreA, ScoreB, NextRound and RoundState. These are the same four
      // that close CCPVPResponse, here at positions 1 to 4 instead of 7 to 10.
      internal__static_zenradex_CCShootResponse__Descriptor = Descriptor.MessageTypes[23];
      internal__static_zenradex_CCShootResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCShootResponse, global::zenradex.CCShootResponse.Builder>(internal__static_zenradex_CCShootResponse__Descriptor,
              new string[] { "Status", "ScoreA", "ScoreB", "NextRound", "RoundState", });
      // Index 24 has six names, with Data mapped at position 3 between Round and ScoreA.
      internal__static_zenradex_CCExchangeTurnResponse__Descriptor = Descriptor.MessageTypes[24];
      internal__static_zenradex_CCExchangeTurnResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCExchangeTurnResponse, global::zenradex.CCExchangeTurnResponse.Builder>(internal__static_zenradex_CCExchangeTurnResponse__Descriptor,
              new string[] { "Status", "IsTurn", "Round", "Data", "ScoreA", "ScoreB", });
      // Index 25 starts with GameResult instead of Status, so position 0 here maps to the
      // GameResult property.
      internal__static_zenradex_CCWinResponse__Descriptor = Descriptor.MessageTypes[25];
      internal__static_zenradex_CCWinResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCWinResponse, global::zenradex.CCWinResponse.Builder>(internal__static_zenradex_CCWinResponse__Descriptor,
              new string[] { "GameResult", "Player", "CoinAdd", "ExprAdd", "ScoreA", "ScoreB", });
      // The request at index 26 has UserId at position 0, while the response at 27 has it at
      // position 1, after Status.
      internal__static_zenradex_CCPVPRankByIdRequest__Descriptor = Descriptor.MessageTypes[26];
      internal__static_zenradex_CCPVPRankByIdRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPRankByIdRequest, global::zenradex.CCPVPRankByIdRequest.Builder>(internal__static_zenradex_CCPVPRankByIdRequest__Descriptor,
              new string[] { "UserId", "QueryId", });
      internal__static_zenradex_CCPVPRankByIdResponse__Descriptor = Descriptor.MessageTypes[27];
      internal__static_zenradex_CCPVPRankByIdResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCPVPRankByIdResponse, global::zenradex.CCPVPRankByIdResponse.Builder>(internal__static_zenradex_CCPVPRankByIdResponse__Descriptor,
              new string[] { "Status", "UserId", "Rank", });
      // Two names at index 28: UserId at 0 and Type at 1.
      internal__static_zenradex_CCLeaveRoomRequest__Descriptor = Descriptor.MessageTypes[28];
      internal__static_zenradex_CCLeaveRoomRequest__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLeaveRoomRequest, global::zenradex.CCLeaveRoomRequest.Builder>(internal__static_zenradex_CCLeaveRoomRequest__Descriptor,
              new string[] { "UserId", "Type", });
      // Five names; CoinAdd and ExprAdd sit at positions 3 and 4 here but at 2 and 3 in
      // CCWinResponse.
      internal__static_zenradex_CCLeaveRoomResponse__Descriptor = Descriptor.MessageTypes[29];
      internal__static_zenradex_CCLeaveRoomResponse__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCLeaveRoomResponse, global::zenradex.CCLeaveRoomResponse.Builder>(internal__static_zenradex_CCLeaveRoomResponse__Descriptor,
              new string[] { "Status", "Type", "Player", "CoinAdd", "ExprAdd", });
      // Five numbered names, Score1 through Score5, fill positions 0 to 4 in that order.
      internal__static_zenradex_CCScoreArray__Descriptor = Descriptor.MessageTypes[30];
      internal__static_zenradex_CCScoreArray__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCScoreArray, global::zenradex.CCScoreArray.Builder>(internal__static_zenradex_CCScoreArray__Descriptor,
              new string[] { "Score1", "Score2", "Score3", "Score4", "Score5", });
      // Lookup is by exact string, so spellings such as Posx and Speedx must match the property
      // names on CCGameData and its builder character for character.
      internal__static_zenradex_CCGameData__Descriptor = Descriptor.MessageTypes[31];
      internal__static_zenradex_CCGameData__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCGameData, global::zenradex.CCGameData.Builder>(internal__static_zenradex_CCGameData__Descriptor,
              new string[] { "WindSpeed", "Type", "Posx", "Posy", "Posz", "Speedx", });
      // Index 32 binds two names, TaskId at position 0 and Reward at position 1.
      internal__static_zenradex_CCAchievment__Descriptor = Descriptor.MessageTypes[32];
      internal__static_zenradex_CCAchievment__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCAchievment, global::zenradex.CCAchievment.Builder>(internal__static_zenradex_CCAchievment__Descriptor,
              new string[] { "TaskId", "Reward", });
      // CCOnSaleInfo uses the three names that occupy positions 6 to 8 of CCLoginResponse, here at
      // positions 0 to 2 and resolved on this message's own types.
      internal__static_zenradex_CCOnSaleInfo__Descriptor = Descriptor.MessageTypes[33];
      internal__static_zenradex_CCOnSaleInfo__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCOnSaleInfo, global::zenradex.CCOnSaleInfo.Builder>(internal__static_zenradex_CCOnSaleInfo__Descriptor,
              new string[] { "OnsaleType", "OnsaleBowIndex", "OnsaleTime", });
      // Last binding, at index 34. PosX and PosZ here are capitalised differently from Posx and
      // Posz in CCGameData; each spelling only has to match its own message's properties.
      internal__static_zenradex_CCMapLevel__Descriptor = Descriptor.MessageTypes[34];
      internal__static_zenradex_CCMapLevel__FieldAccessorTable =
          new pb::FieldAccess.FieldAccessorTable<global::zenradex.CCMapLevel, global::zenradex.CCMapLevel.Builder>(internal__static_zenradex_CCMapLevel__Descriptor,
              new string[] { "MapId", "WindMax", "WindMin", "PosX", "PosZ", });
      // Returning null hands back no extension registry, consistent with RegisterAllExtensions
      // adding nothing.
      return null;
    }
    #endregion
  }
}
