-- The COOPMED database on MariaDB: areas, households and their members, the stored procedures
-- the program calls, and a small seed. Loading it again starts the database afresh.
DROP DATABASE IF EXISTS COOPMED;
CREATE DATABASE COOPMED DEFAULT CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'coopmed'@'localhost' IDENTIFIED BY 'coopmed';
GRANT ALL PRIVILEGES ON COOPMED.* TO 'coopmed'@'localhost';
USE COOPMED;

-- Areas: a county has a 6-character code, a township 8 and a village 10.
CREATE TABLE sar (
    sar_code VARCHAR(10) NOT NULL PRIMARY KEY,
    sar_name VARCHAR(50) NOT NULL
);

-- A household; med_state is '1' while active and '0' while suspended.
CREATE TABLE medical (
    medical_code VARCHAR(20) NOT NULL PRIMARY KEY,
    addr VARCHAR(100),
    sar_code VARCHAR(10) NOT NULL,
    ope_id VARCHAR(20),
    ope_name VARCHAR(20),
    bank_title VARCHAR(50),
    bank_account VARCHAR(50),
    account_name VARCHAR(50),
    balance_amount DOUBLE NOT NULL DEFAULT 0,
    sum_amount DOUBLE NOT NULL DEFAULT 0,
    com_amount DOUBLE NOT NULL DEFAULT 0,
    hos_sum_amount DOUBLE NOT NULL DEFAULT 0,
    hos_com_amount DOUBLE NOT NULL DEFAULT 0,
    med_state CHAR(1) NOT NULL DEFAULT '1',
    reg_date DATETIME NOT NULL,
    FOREIGN KEY (sar_code) REFERENCES sar (sar_code)
);

-- A member of a household; is_leader is '1' for the household head, person_state as med_state.
CREATE TABLE person (
    person_code VARCHAR(30) NOT NULL PRIMARY KEY,
    medical_code VARCHAR(20) NOT NULL,
    person_name VARCHAR(30) NOT NULL,
    pinyin_code VARCHAR(30),
    wubi_code VARCHAR(30),
    gender VARCHAR(2),
    birth DATETIME,
    relation_name VARCHAR(10),
    card_no VARCHAR(18),
    is_leader CHAR(1) NOT NULL DEFAULT '0',
    operator_id VARCHAR(20),
    operator_name VARCHAR(20),
    person_attribute VARCHAR(20),
    person_state CHAR(1) NOT NULL DEFAULT '1',
    remark_text VARCHAR(200),
    photo_data LONGBLOB,
    FOREIGN KEY (medical_code) REFERENCES medical (medical_code)
);

DELIMITER //

CREATE PROCEDURE getAllSar()
BEGIN
    SELECT sar_code AS id, sar_name AS SarName FROM sar ORDER BY sar_code;
END //

CREATE PROCEDURE getNameByid(IN id VARCHAR(10))
BEGIN
    SELECT sar_name FROM sar WHERE sar_code = id;
END //

CREATE PROCEDURE proc_getMedicalBySarId(IN id VARCHAR(10), IN year DATETIME, IN yearEnd DATETIME)
BEGIN
    SELECT m.medical_code AS 农户编号,
           (SELECT p.person_name FROM person p
             WHERE p.medical_code = m.medical_code AND p.is_leader = '1' LIMIT 1) AS 户主,
           m.addr AS 家庭住址, m.bank_title AS 开户银行, m.bank_account AS 银行账号,
           m.account_name AS 户名,
           CASE m.med_state WHEN '0' THEN '停用' ELSE '正常' END AS 参合状态,
           m.reg_date AS 参合日期
      FROM medical m
     WHERE m.sar_code = id AND m.reg_date >= year AND m.reg_date < yearEnd
     ORDER BY m.medical_code;
END //

CREATE PROCEDURE getPersonBySarId(IN id VARCHAR(20))
BEGIN
    SELECT person_name AS 姓名, gender AS 性别, DATE(birth) AS 出生日期, relation_name AS 与户主关系,
           card_no AS 身份证号, person_attribute AS 人员属性, remark_text AS 备注,
           CASE person_state WHEN '0' THEN '停用' ELSE '正常' END AS 状态,
           person_code AS 个人编号
      FROM person WHERE medical_code = id ORDER BY person_code;
END //

CREATE PROCEDURE Stop_Medial(IN Medical_id VARCHAR(20))
BEGIN
    UPDATE medical SET med_state = '0' WHERE medical_code = Medical_id;
END //

CREATE PROCEDURE Open_Medial(IN Medical_id VARCHAR(20))
BEGIN
    UPDATE medical SET med_state = '1' WHERE medical_code = Medical_id;
END //

CREATE PROCEDURE Stop_Person(IN Medical VARCHAR(20), IN Id VARCHAR(30))
BEGIN
    UPDATE person SET person_state = '0' WHERE medical_code = Medical AND person_code = Id;
END //

CREATE PROCEDURE Open_Person(IN Medical VARCHAR(20), IN Id VARCHAR(30))
BEGIN
    UPDATE person SET person_state = '1' WHERE medical_code = Medical AND person_code = Id;
END //

CREATE PROCEDURE InsertMedical(IN Medical VARCHAR(20), IN address VARCHAR(100), IN sar_id VARCHAR(10),
    IN opeId VARCHAR(20), IN opeName VARCHAR(20), IN bank VARCHAR(50), IN bankAcc VARCHAR(50),
    IN bankName VARCHAR(50), IN balance DOUBLE, IN sum DOUBLE, IN com DOUBLE, IN hosSum DOUBLE,
    IN hosCom DOUBLE, IN state CHAR(1), IN year DATETIME)
BEGIN
    INSERT INTO medical (medical_code, addr, sar_code, ope_id, ope_name, bank_title, bank_account,
                         account_name, balance_amount, sum_amount, com_amount, hos_sum_amount,
                         hos_com_amount, med_state, reg_date)
    VALUES (Medical, address, sar_id, opeId, opeName, bank, bankAcc, bankName, balance, sum, com,
            hosSum, hosCom, state, year);
END //

-- A NULL id makes the member id: the household id and the member's two-digit number.
CREATE PROCEDURE InsertPerson(IN Medical VARCHAR(20), IN id VARCHAR(30), IN name VARCHAR(30),
    IN pinyin VARCHAR(30), IN wubi VARCHAR(30), IN sex VARCHAR(2), IN birthday DATETIME,
    IN relation VARCHAR(10), IN Id_card VARCHAR(18), IN leader CHAR(1), IN opeartorId VARCHAR(20),
    IN opeartorName VARCHAR(20), IN attribute VARCHAR(20), IN state CHAR(1), IN remark VARCHAR(200),
    IN photo LONGBLOB)
BEGIN
    IF id IS NULL THEN
        SELECT CONCAT(Medical, LPAD(COUNT(*) + 1, 2, '0')) INTO id FROM person WHERE medical_code = Medical;
    END IF;
    INSERT INTO person (person_code, medical_code, person_name, pinyin_code, wubi_code, gender, birth,
                        relation_name, card_no, is_leader, operator_id, operator_name,
                        person_attribute, person_state, remark_text, photo_data)
    VALUES (id, Medical, name, pinyin, wubi, sex, birthday, relation, Id_card, leader, opeartorId,
            opeartorName, attribute, state, remark, photo);
END //

-- A NULL photo keeps the stored one.
CREATE PROCEDURE updatePerson(IN Medical VARCHAR(20), IN id VARCHAR(30), IN name VARCHAR(30),
    IN pinyin VARCHAR(30), IN wubi VARCHAR(30), IN sex VARCHAR(2), IN birthday DATETIME,
    IN relation VARCHAR(10), IN Id_card VARCHAR(18), IN leader CHAR(1), IN opeartorId VARCHAR(20),
    IN opeartorName VARCHAR(20), IN attribute VARCHAR(20), IN state CHAR(1), IN remark VARCHAR(200),
    IN photo LONGBLOB)
BEGIN
    UPDATE person
       SET person_name = name, pinyin_code = pinyin, wubi_code = wubi, gender = sex, birth = birthday,
           relation_name = relation, card_no = Id_card, is_leader = leader, operator_id = opeartorId,
           operator_name = opeartorName, person_attribute = attribute, person_state = state,
           remark_text = remark, photo_data = COALESCE(photo, photo_data)
     WHERE person_code = id AND medical_code = Medical;
END //

CREATE PROCEDURE getMedicalRecordInfo(IN Medical_id VARCHAR(20))
BEGIN
    SELECT medical_code AS 农户编号, addr AS 家庭住址, bank_title AS 开户银行,
           bank_account AS 银行账号, account_name AS 户名
      FROM medical WHERE medical_code = Medical_id;
END //

CREATE PROCEDURE getMedicalRecord(IN Medical_id VARCHAR(20))
BEGIN
    SELECT balance_amount AS 账户余额, sum_amount AS 累计费用, com_amount AS 累计补偿,
           hos_sum_amount AS 住院费用, hos_com_amount AS 住院补偿, YEAR(reg_date) AS 参合年度
      FROM medical WHERE medical_code = Medical_id;
END //

CREATE PROCEDURE getAllPersonInMedical(IN Medical_id VARCHAR(20))
BEGIN
    SELECT person_code AS 个人编号, person_name AS 姓名, gender AS 性别, DATE(birth) AS 出生日期,
           relation_name AS 与户主关系, card_no AS 身份证号,
           CASE person_state WHEN '0' THEN '停用' ELSE '正常' END AS 状态
      FROM person WHERE medical_code = Medical_id ORDER BY person_code;
END //

CREATE PROCEDURE getLeaderInMedical(IN Medical_id VARCHAR(20))
BEGIN
    SELECT person_name AS 姓名, card_no AS 身份证号
      FROM person WHERE medical_code = Medical_id AND is_leader = '1';
END //

CREATE PROCEDURE getPersonInMedical(IN Medical_id VARCHAR(20), IN CardId VARCHAR(18))
BEGIN
    SELECT person_code AS 个人编号, person_name AS 姓名, pinyin_code AS 拼音码, wubi_code AS 五笔码,
           gender AS 性别, birth AS 出生日期, relation_name AS 与户主关系, card_no AS 身份证号,
           person_attribute AS 人员属性, remark_text AS 备注, person_state AS 状态码,
           photo_data AS 照片
      FROM person WHERE medical_code = Medical_id AND card_no = CardId;
END //

DELIMITER ;

INSERT INTO sar VALUES
    ('510101', '青山县'), ('51010101', '青山镇'), ('51010102', '河口乡'),
    ('5101010101', '青山村'), ('5101010102', '石桥村'), ('5101010201', '河口村');

INSERT INTO medical (medical_code, addr, sar_code, ope_id, ope_name, bank_title, bank_account,
                     account_name, med_state, reg_date) VALUES
    ('51010101010001', '青山村一组12号', '5101010101', '', '', '农村信用社', '6228480010001', '张建国', '1', '2009-03-01'),
    ('51010101010002', '青山村二组5号', '5101010101', '', '', '农村信用社', '6228480010002', '李明', '0', '2009-03-02'),
    ('51010101010003', '青山村三组8号', '5101010101', '', '', '邮政储蓄', '6221880010003', '王芳', '1', '2009-04-10'),
    ('51010101010004', '青山村一组20号', '5101010101', '', '', '农村信用社', '6228480010004', '赵强', '1', '2010-02-15');

INSERT INTO person (person_code, medical_code, person_name, pinyin_code, wubi_code, gender, birth,
                    relation_name, card_no, is_leader, person_attribute, person_state, remark_text) VALUES
    ('5101010101000101', '51010101010001', '张建国', 'ZJG', 'XVL', '男', '1965-05-12', '户主', '510101196505120011', '1', '农业', '1', ''),
    ('5101010101000102', '51010101010001', '刘芬', 'LF', 'YAW', '女', '1967-08-20', '配偶', '510101196708200024', '0', '农业', '1', ''),
    ('5101010101000103', '51010101010001', '张小军', 'ZXJ', 'XIP', '男', '1990-01-15', '子女', '510101199001150031', '0', '农业', '0', '外出务工'),
    ('5101010101000201', '51010101010002', '李明', 'LM', 'SJE', '男', '1958-11-02', '户主', '510101195811020018', '1', '农业', '1', ''),
    ('5101010101000202', '51010101010002', '周兰', 'ZL', 'MUW', '女', '1960-03-09', '配偶', '510101196003090027', '0', '农业', '1', ''),
    ('5101010101000301', '51010101010003', '王芳', 'WF', 'GAY', '女', '1972-06-30', '户主', '510101197206300045', '1', '农业', '1', ''),
    ('5101010101000401', '51010101010004', '赵强', 'ZQ', 'FKX', '男', '1980-09-09', '户主', '510101198009090013', '1', '农业', '1', ''),
    ('5101010101000402', '51010101010004', '赵小红', 'ZXH', 'FIX', '女', '2005-12-01', '子女', '510101200512010026', '0', '农业', '1', '');
