#!/usr/bin/env python3
"""Device stand-in: a plain Modbus RTU slave on a TCP port of 127.0.0.1, in place of the field
devices (dehumidifier, induction heater, VPN-1000, battery monitor) that this machine lacks.

RTU frames (address, function, data, CRC-16 low byte first) go over the TCP connection as the
configurator sends them. Holding and input register tables, unset registers read 0. Answers
0x03/0x04 reads and 0x06/0x10 writes, prints each write, ignores frames with a bad CRC or another
slave address. With --log N it keeps a battery-monitor log memory of N 32-byte records (erased,
0xFF, after the last one); an input-register read from address A then returns the memory bytes
from (holding 30 << 16 | holding 29) + 2*A on.

  python3 stubs/device.py --port 1502 --code 0x0103 --input 1=455 --holding 1=2
  python3 stubs/device.py --port 1502 --code 0x0105 --log 3000
"""
import argparse
import math
import socket
import socketserver
import struct
import sys
import threading
import time
import zlib


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def with_crc(frame):
    return frame + struct.pack('<H', crc16(frame))


class Device:
    def __init__(self, slave, holding, inputs, log_records, log_id):
        self.slave = slave
        self.holding = holding
        self.inputs = inputs
        self.lock = threading.Lock()
        self.memory = bytearray()
        # A week back from midnight, whatever N is, so a restart with more records goes on
        # with the same ones
        start = (int(time.time()) // 86400 - 7) * 86400
        for k in range(log_records):
            status = 2 if k % 211 == 100 else 1 if k % 97 == 50 else 0
            record = struct.pack('<IIIIhhhhhh', k * 32, log_id, start + 60 * k, status,
                                 5400 + k % 50, 5380 + k % 30, int(300 * math.sin(k / 20)),
                                 250 + k % 20, 240 + k % 15, int(150 * math.sin(k / 90)))
            self.memory += record + struct.pack('<I', zlib.crc32(record) & 0xFFFFFFFF)
        if log_records:
            self.holding[27] = log_records & 0xFFFF
            self.holding[28] = log_records >> 16

    def memory_word(self, address):
        base = self.holding.get(30, 0) << 16 | self.holding.get(29, 0)
        offset = base + 2 * address
        pair = bytes(self.memory[offset:offset + 2]).ljust(2, b'\xff')
        return pair[0] << 8 | pair[1]

    def read(self, function, address, count):
        if function == 4 and self.memory:
            return [self.memory_word(address + i) for i in range(count)]
        table = self.holding if function == 3 else self.inputs
        return [table.get(address + i, 0) for i in range(count)]

    def write(self, address, values):
        for i, value in enumerate(values):
            self.holding[address + i] = value
            print(f'write holding {address + i} = {value}', flush=True)

    def answer(self, frame):
        """Reply to one request frame (CRC already checked), or None to stay silent."""
        slave, function = frame[0], frame[1]
        if slave != self.slave:
            return None
        with self.lock:
            if function in (3, 4):
                address, count = struct.unpack('>HH', frame[2:6])
                if not 1 <= count <= 125:
                    return with_crc(bytes([slave, function | 0x80, 3]))
                values = self.read(function, address, count)
                return with_crc(bytes([slave, function, 2 * count]) + struct.pack(f'>{count}H', *values))
            if function == 6:
                address, value = struct.unpack('>HH', frame[2:6])
                self.write(address, [value])
                return frame
            if function == 0x10:
                address, count = struct.unpack('>HH', frame[2:6])
                self.write(address, list(struct.unpack(f'>{count}H', frame[7:7 + 2 * count])))
                return with_crc(frame[:6])
            return with_crc(bytes([slave, function | 0x80, 1]))


class Handler(socketserver.BaseRequestHandler):
    def receive(self, count):
        data = b''
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                raise ConnectionError
            data += chunk
        return data

    def handle(self):
        device = self.server.device
        try:
            while True:
                frame = self.receive(2)
                if frame[1] in (3, 4, 6):
                    frame += self.receive(6)
                elif frame[1] == 0x10:
                    frame += self.receive(5)
                    frame += self.receive(frame[6] + 2)
                else:
                    self.request.settimeout(0.05)
                    try:
                        frame += self.request.recv(256)
                    except socket.timeout:
                        pass
                    self.request.settimeout(None)
                if len(frame) < 4 or crc16(frame[:-2]) != struct.unpack('<H', frame[-2:])[0]:
                    continue
                reply = device.answer(frame)
                if reply:
                    self.request.sendall(reply)
        except (ConnectionError, OSError):
            pass


def register(text):
    address, value = text.split('=')
    return int(address, 0), int(value, 0) & 0xFFFF


def main():
    parser = argparse.ArgumentParser(description='Modbus RTU-over-TCP device stand-in')
    parser.add_argument('--port', type=int, default=1502)
    parser.add_argument('--slave', type=int, default=1, help='slave address')
    parser.add_argument('--code', type=lambda t: int(t, 0), default=0x0103, help='device code in holding 102')
    parser.add_argument('--holding', type=register, action='append', default=[], metavar='ADDR=VALUE')
    parser.add_argument('--input', type=register, action='append', default=[], metavar='ADDR=VALUE')
    parser.add_argument('--log', type=int, default=0, metavar='N', help='log memory of N records')
    parser.add_argument('--log-id', type=int, default=16, help='device identifier in the log records')
    args = parser.parse_args()

    holding = dict(args.holding)
    holding.setdefault(102, args.code)
    device = Device(args.slave, holding, dict(args.input), args.log, args.log_id)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    with socketserver.ThreadingTCPServer(('127.0.0.1', args.port), Handler) as server:
        server.device = device
        print(f'listening on 127.0.0.1:{args.port}, slave {args.slave}', flush=True)
        server.serve_forever()


if __name__ == '__main__':
    sys.exit(main())
