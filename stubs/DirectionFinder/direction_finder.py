#!/usr/bin/env python3
# Stands in for the direction finder (АРП), the TCP device that a workstation's 013 PelengManager connects to
# (settings PelengatorAddress/PelengatorPort) to read 4-byte bearing packets. Here the bearings come from 027's
# SenderApp, a TCP client too: this listens on 127.0.0.1 for SenderApp (default port 4002, SenderApp.exe.config)
# and for workstations (default port 4001, the PelengatorPort of Settings_OBREREN.xml) and passes every byte that
# SenderApp sends on to each connected workstation.
# Start: python3 stubs/DirectionFinder/direction_finder.py [sender_port] [workstation_port]
import socket
import sys
import threading

sender_port = int(sys.argv[1]) if len(sys.argv) > 1 else 4002
workstation_port = int(sys.argv[2]) if len(sys.argv) > 2 else 4001
workstations = []
lock = threading.Lock()


def serve_workstation(conn):
    with lock:
        workstations.append(conn)
    try:
        while conn.recv(1024):  # a workstation sends nothing; this waits for it to go
            pass
    except OSError:
        pass
    with lock:
        workstations.remove(conn)
    print("workstation gone", flush=True)


def serve_sender(conn):
    while True:
        try:
            data = conn.recv(1024)
        except OSError:
            data = b""
        if not data:
            break
        with lock:
            for w in workstations:
                try:
                    w.sendall(data)
                except OSError:
                    pass
            print("%s -> %d workstation(s)" % (data.hex().upper(), len(workstations)), flush=True)
    print("SenderApp gone", flush=True)


def listen(server, serve, who):
    while True:
        conn, peer = server.accept()
        print("%s connected from %s:%d" % (who, peer[0], peer[1]), flush=True)
        threading.Thread(target=serve, args=(conn,), daemon=True).start()


senders = socket.create_server(("127.0.0.1", sender_port))
receivers = socket.create_server(("127.0.0.1", workstation_port))
print("SenderApp on 127.0.0.1:%d, workstations on 127.0.0.1:%d" % (sender_port, workstation_port), flush=True)
threading.Thread(target=listen, args=(receivers, serve_workstation, "workstation"), daemon=True).start()
listen(senders, serve_sender, "SenderApp")
