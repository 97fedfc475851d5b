// The firmware update talks to the servo with the servo library's own Ping and ReadData packets
// (same members, same wire layout); these aliases let its files name them in this namespace.
global using PingRequest = JaltaVik.Servo.Protocol.PingRequest;
global using PingResponse = JaltaVik.Servo.Protocol.PingResponse;
global using ReadDataRequest = JaltaVik.Servo.Protocol.ReadDataRequest;
global using ReadDataResponse = JaltaVik.Servo.Protocol.ReadDataResponse;
